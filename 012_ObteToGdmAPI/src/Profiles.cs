/*
 * Holds a list of Profile entities on the generic Entities base. It adds lookup by id, name, type
 * or Uri, a version search across all profiles, and deep cloning. The explicit _Profiles members
 * expose the inherited list operations through the COM default interface, wrapping results in
 * Profiles, Int32Collection or StringCollection where that interface needs those types. Compare
 * gives the ordering for each SortBy setting. Relation enforcement and id resets are passed down
 * to each profile in turn.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Profiles))]
    [Guid("75E76D53-FD62-4a87-B088-49CB3F63EDA0")]
    public class Profiles : Entities<Profiles, Profile>, _Profiles
    {
        #region Profiles Explicit Members

        IEnumerator _Profiles.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The ref array is only read and handed to FromArray; it is never reassigned.
        /// </summary>
        void _Profiles.FromArray(ref Profile[] profiles)
        {
            FromArray(profiles);
        }

        void _Profiles.AddRange(Profiles profiles)
        {
            AddRange(profiles);
        }

        void _Profiles.InsertRange(int index, Profiles profiles)
        {
            InsertRange(index, profiles);
        }

        Profiles _Profiles.GetRange(int index, int count)
        {
            // The range is wrapped in a new Profiles collection so the interface can return its
            // own type.
            return new Profiles(GetRange(index, count));
        }

        Int32Collection _Profiles.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _Profiles.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        Profile[] _Profiles.ToArray()
        {
            return ToArray();
        }

        bool _Profiles.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _Profiles.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _Profiles.Reverse()
        {
            Reverse();
        }

        void _Profiles.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _Profiles.Remove(Profile profile)
        {
            // Calls the inherited Remove(Profile), not the Remove(int) or Remove(string) overloads
            // declared below.
            base.Remove(profile);
        }

        #endregion

        protected override int Compare(Profile x, Profile y)
        {
            // Any SortBy value not listed sorts by Name. Uri and Name compare ordinally and ignore
            // case, so "alpha" and "Alpha" compare equal.
            return SortBy switch
            {
                SortByMethod.Id => x.Id.CompareTo(y.Id),
                SortByMethod.Type => x.DataTypeId.CompareTo(y.DataTypeId),
                SortByMethod.Uri => string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase),
                _ => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase),
            };
        }

        #region Profiles 4G Members

        public Profile Find(int id)
        {
            return this.Find(id, FindByMethod.Id);
        }

        public Profile Find(string name)
        {
            return this.Find(name, FindByMethod.Name);
        }

        public override Profile Find(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // An Id search ignores excludeId and ignoreCase. The other searches skip the profile
            // whose Id equals excludeId. Convert.ToInt32 turns a null expression into 0, so
            // Find(null, FindByMethod.Id) matches a profile with Id 0. Any other findBy is
            // resolved again as Id when Information.IsNumeric accepts the expression, or as Name
            // when it doesn't.
            return findBy switch
            {
                FindByMethod.Id => this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression)),

                FindByMethod.Name => this.FirstOrDefault(p => string.Compare(p.Name,
                    Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId),

                FindByMethod.Type => this.FirstOrDefault(p => p.DataTypeId == Convert.ToInt32(expression) && p.Id != excludeId),

                FindByMethod.Uri => this.FirstOrDefault(p => string.Compare(p.Uri,
                    Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId),

                _ => this.Find(expression, Information.IsNumeric(expression) ?
                    FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase),
            };
        }

        public Version FindVersion(int id)
        {
            return this.FindVersion(id, FindByMethod.Id);
        }

        public Version FindVersion(string name)
        {
            return this.FindVersion(name, FindByMethod.Name);
        }

        public Version FindVersion(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Searches each profile in list order and returns the first version found. Profiles
            // with no match, or with no versions collection, yield null and are skipped. The
            // search stops at the first hit.
            return this.Select(profile => profile.FindVersion(expression, findBy, excludeId,
                ignoreCase)).FirstOrDefault(vr => vr != null);
        }

        #endregion

        public override Profiles Clone()
        {
            // Each profile is cloned with children, so the copy owns its own child collections,
            // and its versions point at the cloned profiles.
            return new Profiles(this.Select(p => p.Clone(true)));
        }

        public ProfileInfos ToProfileInfos()
        {
            // The cast binds the call to ProfileInfo's Clone rather than the Profile overloads of
            // this file.
            return new ProfileInfos(this.Select(p => ((ProfileInfo)p).Clone()));
        }

        /// <summary>
        /// Resets the identities value for this Entity.
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Enforces all of the relationships within this Entity.
        /// </summary>
        public void EnforceRelations()
        {
            this.ForEach(p => p.EnforceRelations());
        }

        public void EnforceRelations(int profileId, string profileUri)
        {
            // Every profile gets the same id and Uri, so all versions in the list end up pointing
            // at one profile.
            this.ForEach(p => p.EnforceRelations(profileId, profileUri));
        }

        public static void EnforceRelations(IEnumerable<Profile> profiles)
        {
            profiles.ForEach(p => p.EnforceRelations());
        }

        public static void EnforceRelations(IEnumerable<Profile> profiles, int profileId, string profileUri)
        {
            profiles.ForEach(p => p.EnforceRelations(profileId, profileUri));
        }

        #region Profiles Helper Methods

        public Profile this[string name]
        {
            // Looks up by name and returns null when no profile has that name.
            get { return this.Find(name); }
        }

        public void Remove(int id)
        {
            // Removes the first profile with that id, as found by the Id search.
            this.Remove(Find(id));
        }

        public void Remove(string name)
        {
            this.Remove(Find(name));
        }

        public bool Contains(int id)
        {
            return (Find(id) != null);
        }

        public bool Contains(string name)
        {
            return (Find(name) != null);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with a capacity of 10.
        /// </summary>
        public Profiles() : base(10) { }

        public Profiles(int capacity) : base(capacity) { }

        public Profiles(IEnumerable<Profile> profiles) : base(profiles) { }

        /// <summary>
        /// Each ProfileInfo is wrapped in a new Profile through the ProfileInfo constructor, so
        /// these profiles start with empty child collections.
        /// </summary>
        public Profiles(IEnumerable<ProfileInfo> profiles)
            : base(profiles.Select(profile => new Profile(profile))) { }

        #endregion
    }
}
