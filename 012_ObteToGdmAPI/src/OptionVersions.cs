using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Collection of OptionVersion entries exposed to COM only through _OptionVersions.
    /// ClassInterfaceType.None means no class interface is generated, so a member missing from that
    /// interface cannot be called from COM.
    /// </summary>
    [Serializable]
    [Guid("9B2D1A9D-9C0D-4267-95A3-32AE49D4E69C")]
    [ComDefaultInterface(typeof(_OptionVersions))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OptionVersions : Base.Entities<API.OptionVersions, API.OptionVersion>, _OptionVersions
    {
        #region [ Interop Interface ]

        /// <summary>
        /// These explicit members are reachable only through _OptionVersions, and each forwards to
        /// the inherited collection method of the same name.
        /// </summary>
        IEnumerator _OptionVersions.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The ref modifier serves COM array marshaling; the array is only read here and never
        /// replaced.
        /// </summary>
        void _OptionVersions.FromArray(ref OptionVersion[] versions)
        {
            FromArray(versions);
        }

        void _OptionVersions.AddRange(OptionVersions versions)
        {
            AddRange(versions);
        }

        void _OptionVersions.InsertRange(int index, OptionVersions versions)
        {
            InsertRange(index, versions);
        }

        OptionVersions _OptionVersions.GetRange(int index, int count)
        {
            // The range is wrapped in a new OptionVersions, so COM clients get back the collection
            // type the interface declares.
            return new OptionVersions(GetRange(index, count));
        }

        Base.Int32Collection _OptionVersions.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _OptionVersions.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        OptionVersion[] _OptionVersions.ToArray()
        {
            return ToArray();
        }

        bool _OptionVersions.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _OptionVersions.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _OptionVersions.Reverse()
        {
            Reverse();
        }

        void _OptionVersions.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _OptionVersions.Remove(OptionVersion version)
        {
            Remove(version);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// Compare two option versions using selected sorting method.
        /// </summary>
        /// <param name="x">First option version to compare.</param>
        /// <param name="y">Second option version to compare.</param>
        /// <returns>0 if versions are the same, 1 if x greater than y, -1 if x less than y.</returns>
        protected override int Compare(OptionVersion x, OptionVersion y)
        {
            // Any SortBy value without its own case, including ones added later, sorts by Name.
            // String keys compare ordinally and ignore case.
            switch (SortBy)
            {
                case Base.SortByMethod.UniqueIdentifier:
                    return x.Id.CompareTo(y.Id);

                case Base.SortByMethod.LastModified:
                    return x.ModifiedDate.CompareTo(y.ModifiedDate);

                case Base.SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                case Base.SortByMethod.User:
                    return string.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);

                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Returns option version matching specified identifier.
        /// </summary>
        /// <param name="id">The identifier of option version to return.</param>
        /// <returns>The option version matching identifier.</returns>
        public OptionVersion Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        /// <summary>
        ///  Returns option version matching specified name.
        /// </summary>
        /// <param name="name">The fully qualified name of option version to return.</param>
        /// <returns>The option version matching name.</returns>
        public OptionVersion Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Returns option version matching specified criteria.
        /// </summary>
        /// <param name="expression">The search string.</param>
        /// <param name="findBy">The enumeration of type <see cref="Base.FindByMethod"/> specifying what to search for.</param>
        /// <param name="excludeId">Unique identifier of option version to ignore when searching.</param>
        /// <param name="ignoreCase">A value indicating whether to ignore case when searching for name or URI.</param>
        /// <returns>The option version meeting specified criteria.</returns>
        public override OptionVersion Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            try
            {
                switch (findBy)
                {
                    case Base.FindByMethod.Id:
                        // Id lookup ignores excludeId. Convert.ToInt32 runs once per entry, so a
                        // non-numeric string throws only when the collection has entries, and a
                        // null expression converts to 0 and matches an entry with Id 0.
                        return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                    case Base.FindByMethod.Name:
                        // This comparison is culture-sensitive, unlike the ordinal sort in
                        // Compare; with ignoreCase true, "abc" matches "ABC". The entry whose Id
                        // equals excludeId never matches, so a duplicate-name check can skip the
                        // entry being edited.
                        return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                    case Base.FindByMethod.Uri:
                        return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                    default:
                        // Numeric expressions are searched by Id and all others by Name; Uri is
                        // never chosen here. The recursive call always passes Id or Name, so it
                        // ends after one level.
                        return Find(expression, Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Resets identification of all option versions in collection.
        /// </summary>
        public virtual void ResetIds()
        {
            // Each entry resets its own ids; the order and size of the collection stay the same.
            this.ForEach(p => p.ResetIds());
        }

        #endregion

        #region [ Property Overrides ]

        /// <summary>
        /// Gets the option version matching specified name.
        /// </summary>
        /// <param name="name">The fully qualified name of option version to return.</param>
        public OptionVersion this[string name]
        {
            // Returns null rather than throwing when no name matches.
            get { return Find(name); }
        }

        /// <summary>
        /// Removes the option version matching specified identifier.
        /// </summary>
        /// <param name="id">The identifier of option version to remove.</param>
        public void Remove(int id)
        {
            // Only the first entry found is passed on. When nothing matches, null is passed to
            // base.Remove.
            base.Remove(Find(id));
        }

        /// <summary>
        /// Removes the option version matching specified name.
        /// </summary>
        /// <param name="name">The fully qualified name of option version to remove.</param>
        public void Remove(string name)
        {
            // Name lookup ignores case, so "Spot" also removes an entry named "SPOT".
            base.Remove(Find(name));
        }

        /// <summary>
        /// Determines whether an option version with specified identifier exists.
        /// </summary>
        /// <param name="id">The identifier of option version to look for.</param>
        /// <returns>True if option version exists, false if it does not.</returns>
        public bool Contains(int id)
        {
            // True only if some entry has this Id; excludeId plays no part.
            return Find(id) != null;
        }

        /// <summary>
        /// Determines whether an option version with specified name exists.
        /// </summary>
        /// <param name="name">The fully qualified name of option version to look for.</param>
        /// <returns>True if option version exists, false if it does not.</returns>
        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Creates an empty option version collection with an initial capacity of 30 entries.
        /// </summary>
        public OptionVersions() : base(30) { }

        /// <summary>
        /// Creates empty option version collection using specified initial capacity.
        /// </summary>
        /// <param name="capacity">Initial size of entry collection.</param>
        public OptionVersions(int capacity) : base(capacity) { }

        /// <summary>
        /// Creates an option version collection containing entries in specified source.
        /// </summary>
        /// <param name="versions">Source of entries to load.</param>
        public OptionVersions(IEnumerable<OptionVersion> versions) : base(versions) { }

        #endregion
    }
}
