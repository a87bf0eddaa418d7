/*
 * Collection of TenorVersion items built on Base.Entities, with sorting by id, modification date,
 * modifying user, uri or name, and lookups by id, name or uri. The explicit _TenorVersions members
 * forward to the base list operations for COM callers, wrapping ranges, ids and uris in collection
 * types. Lookups return the first match, and the name and uri lookups can skip one item by id.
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
    /// A collection of TenorVersion objects.
    /// </summary>
    [Serializable]
    [Guid("7AC2B4F2-70AC-57D4-9F71-CF9E7BD52D7E")]
    [ComDefaultInterface(typeof(_TenorVersions))]
    [ClassInterface(ClassInterfaceType.None)]
    public class TenorVersions : Base.Entities<API.TenorVersions, API.TenorVersion>, _TenorVersions
    {
        #region [ Interop Interface ]

        IEnumerator _TenorVersions.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _TenorVersions.FromArray(ref TenorVersion[] items)
        {
            FromArray(items);
        }

        void _TenorVersions.AddRange(TenorVersions items)
        {
            AddRange(items);
        }

        void _TenorVersions.InsertRange(int index, TenorVersions items)
        {
            InsertRange(index, items);
        }

        TenorVersions _TenorVersions.GetRange(int index, int count)
        {
            // The range is wrapped in a new TenorVersions, so interop callers get this type back.
            return new TenorVersions(GetRange(index, count));
        }

        Base.Int32Collection _TenorVersions.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _TenorVersions.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        TenorVersion[] _TenorVersions.ToArray()
        {
            return ToArray();
        }

        bool _TenorVersions.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _TenorVersions.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _TenorVersions.Reverse()
        {
            Reverse();
        }

        void _TenorVersions.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _TenorVersions.Remove(TenorVersion item)
        {
            Remove(item);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// Besides id, uri and name, versions sort by ModifiedDate for LastModified and by ordinal
        /// ignore-case ModifiedBy for User; any other SortBy value falls back to name.
        /// </summary>
        protected override int Compare(TenorVersion x, TenorVersion y)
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

        public TenorVersion Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public TenorVersion Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        public override TenorVersion Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    // excludeId has no effect here, and Convert.ToInt32 runs for each item tested,
                    // so text that is not a number throws.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case Base.FindByMethod.Name:
                    // The item whose Id equals excludeId is passed over, so a name check can
                    // ignore the version being renamed. The comparison is culture-sensitive,
                    // unlike the ordinal sort.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other findBy picks Id when Information.IsNumeric accepts the expression
                    // and Name otherwise, keeping excludeId and ignoreCase.
                    return Find(expression, Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        #region [ Public Methods ]

        public virtual void ResetIds()
        {
            // Resets the ids of the items but not the TenorId links to their tenor.
            this.ForEach(p => p.ResetIds());
        }

        public TenorVersion this[string name]
        {
            // Case-insensitive name lookup; null when nothing matches.
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            // Removes only the first version found with this id.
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
        /// Default capacity is 30, as for TenorInfos.
        /// </summary>
        public TenorVersions() : base(30) { }

        public TenorVersions(int capacity) : base(capacity) { }

        public TenorVersions(IEnumerable<TenorVersion> items) : base(items) { }

        #endregion
    }
}
