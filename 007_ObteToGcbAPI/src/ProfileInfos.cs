/*
 * ProfileInfos is a typed list of ProfileInfo keyed by name. Sorting, Find, the indexer, Contains
 * and Remove all match on Name. The explicit _ProfileInfos members forward list operations to the
 * Entities base for COM callers, and GetRange wraps the base range in a new ProfileInfos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("F85F2FA8-C4C7-4FF2-A67F-4897AA59833B")]
    [ComDefaultInterface(typeof(_ProfileInfos))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProfileInfos : Entities<ProfileInfos, ProfileInfo>, _ProfileInfos
    {
        IEnumerator _ProfileInfos.GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        void _ProfileInfos.FromArray(ref ProfileInfo[] infos)
        {
            base.FromArray((IEnumerable<ProfileInfo>)infos);
        }

        void _ProfileInfos.AddRange(ProfileInfos infos)
        {
            base.AddRange((IEnumerable<ProfileInfo>)infos);
        }

        void _ProfileInfos.InsertRange(int index, ProfileInfos infos)
        {
            base.InsertRange(index, (IEnumerable<ProfileInfo>)infos);
        }

        ProfileInfos _ProfileInfos.GetRange(int index, int count)
        {
            return new ProfileInfos(base.GetRange(index, count));
        }

        protected override int Compare(ProfileInfo x, ProfileInfo y)
        {
            // SortBy is read and discarded. Order is always by Name, ordinal and ignoring case.
            _ = SortBy;
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        public ProfileInfo Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        public override ProfileInfo Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Ignores findBy and excludeId and returns the first profile whose Name equals the
            // expression, or null. Convert.ToString turns a null expression into an empty string.
            return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0);
        }

        /// <summary>
        /// Returns null for an unknown name rather than throwing.
        /// </summary>
        public ProfileInfo this[string name] => Find(name);

        public void Remove(string name)
        {
            Remove(Find(name));
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        /// <summary>
        /// Starts with room for ten items.
        /// </summary>
        public ProfileInfos() : base(10)
        {
        }

        public ProfileInfos(int capacity) : base(capacity)
        {
        }

        public ProfileInfos(IEnumerable<ProfileInfo> infos) : base(infos)
        {
        }

        ProfileInfo[] _ProfileInfos.ToArray()
        {
            return base.ToArray();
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

        void _ProfileInfos.Remove(ProfileInfo info)
        {
            Remove(info);
        }
    }
}
