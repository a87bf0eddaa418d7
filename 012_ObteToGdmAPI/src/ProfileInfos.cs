using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Core;
using Base = ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Collection of ProfileInfo entries exposed to COM only through _ProfileInfos. With no class
    /// interface, anything not declared there cannot be reached from COM.
    /// </summary>
    [Serializable]
    [Guid("1F491E8E-2184-478a-8ED4-12F9821AB370")]
    [ComDefaultInterface(typeof(API._ProfileInfos))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProfileInfos : Base.Entities<API.ProfileInfos, API.ProfileInfo>, _ProfileInfos
    {
        #region [ Interop Interface ]

        /// <summary>
        /// Explicit members are visible only through _ProfileInfos, and each forwards to the
        /// inherited method.
        /// </summary>
        IEnumerator _ProfileInfos.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The ref modifier serves COM array marshaling; the array is only read.
        /// </summary>
        void _ProfileInfos.FromArray(ref ProfileInfo[] profiles)
        {
            FromArray(profiles);
        }

        void _ProfileInfos.AddRange(ProfileInfos profiles)
        {
            AddRange(profiles);
        }

        void _ProfileInfos.InsertRange(int index, ProfileInfos profiles)
        {
            InsertRange(index, profiles);
        }

        ProfileInfos _ProfileInfos.GetRange(int index, int count)
        {
            // The range is wrapped in a new ProfileInfos so COM gets the interface type it
            // expects.
            return new ProfileInfos(GetRange(index, count));
        }

        Base.Int32Collection _ProfileInfos.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _ProfileInfos.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        ProfileInfo[] _ProfileInfos.ToArray()
        {
            return ToArray();
        }

        bool _ProfileInfos.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _ProfileInfos.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _ProfileInfos.Reverse()
        {
            Reverse();
        }

        void _ProfileInfos.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _ProfileInfos.Remove(ProfileInfo profile)
        {
            Remove(profile);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// Compare two profiles using selected sorting method.
        /// </summary>
        /// <param name="x">First profile to compare.</param>
        /// <param name="y">Second profile to compare.</param>
        /// <returns>0 if profiles are same, 1 if x greater than y, -1 if x less than y.</returns>
        protected override int Compare(ProfileInfo x, ProfileInfo y)
        {
            // SortBy values without a case here, such as LastModified and User, sort by Name.
            // String keys compare ordinally and ignore case.
            switch (SortBy)
            {
                case Base.SortByMethod.UniqueIdentifier:
                    return x.Id.CompareTo(y.Id);

                case Base.SortByMethod.DataTypeId:
                    return x.DataTypeId.CompareTo(y.DataTypeId);

                case Base.SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Returns profile matching specified identifier.
        /// </summary>
        /// <param name="id">The identifier of profile to return.</param>
        /// <returns>The profile matching identifier.</returns>
        public ProfileInfo Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        /// <summary>
        ///  Returns profile matching specified name.
        /// </summary>
        /// <param name="name">The fully qualified name of profile to return.</param>
        /// <returns>The profile matching name.</returns>
        public ProfileInfo Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Returns profile matching specified criteria.
        /// </summary>
        /// <param name="expression">The search string.</param>
        /// <param name="findBy">The enumeration of type <see cref="Base.FindByMethod"/> specifying what to search for.</param>
        /// <param name="excludeId">Unique identifier of profile to ignore when searching.</param>
        /// <param name="ignoreCase">A value indicating whether to ignore case when searching for name or URI.</param>
        /// <returns>The profile meeting specified criteria.</returns>
        public override ProfileInfo Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            try
            {
                switch (findBy)
                {
                    case Base.FindByMethod.Id:
                        // excludeId plays no part here. Convert.ToInt32 is evaluated per entry, so
                        // bad input throws only if the collection has entries, and null converts
                        // to 0.
                        return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                    case Base.FindByMethod.Name:
                        // Culture-sensitive, unlike the ordinal sort. The entry whose Id equals
                        // excludeId never matches.
                        return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                    case Base.FindByMethod.Uri:
                        return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                    default:
                        // Numeric input falls back to an Id lookup and everything else to a Name
                        // lookup. Since a concrete method is passed, the recursion stops after one
                        // level.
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
        /// Resets identification of all profiles in collection.
        /// </summary>
        public virtual void ResetIds()
        {
            // Entries reset their own ids; the collection keeps its order and size.
            this.ForEach(p => p.ResetIds());
        }

        #endregion

        #region [ Property Overrides ]

        /// <summary>
        /// Gets the profile matching specified name.
        /// </summary>
        /// <param name="name">The fully qualified name of profile to return.</param>
        public ProfileInfo this[string name]
        {
            // Null when no profile has that name.
            get { return Find(name); }
        }

        /// <summary>
        /// Removes the profile matching specified identifier.
        /// </summary>
        /// <param name="id">The identifier of profile to remove.</param>
        public void Remove(int id)
        {
            // At most the first match found is removed. With no match, null is passed to
            // base.Remove.
            base.Remove(Find(id));
        }

        /// <summary>
        /// Removes the profile matching specified name.
        /// </summary>
        /// <param name="name">The fully qualified name of profile to remove.</param>
        public void Remove(string name)
        {
            base.Remove(Find(name));
        }

        /// <summary>
        /// Determines whether a profile with specified identifier exists.
        /// </summary>
        /// <param name="id">The identifier of profile to look for.</param>
        /// <returns>True if profile exists, false if it does not.</returns>
        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        /// <summary>
        /// Determines whether a profile with specified name exists.
        /// </summary>
        /// <param name="name">The fully qualified name of profile to look for.</param>
        /// <returns>True if profile exists, false if it does not.</returns>
        public bool Contains(string name)
        {
            // Case-insensitive, so this is true for a name that differs only in case.
            return Find(name) != null;
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Creates an empty profile collection with an initial capacity of 10 entries.
        /// </summary>
        public ProfileInfos() : base(10) { }

        /// <summary>
        /// Creates empty profile collection using specified initial capacity.
        /// </summary>
        /// <param name="capacity">Initial size of entry collection.</param>
        public ProfileInfos(int capacity) : base(capacity) { }

        /// <summary>
        /// Creates an profile collection containing entries in specified source.
        /// </summary>
        /// <param name="profiles">Source of entries to load.</param>
        public ProfileInfos(IEnumerable<ProfileInfo> profiles) : base(profiles) { }

        #endregion
    }
}
