/*
 * Collection of TenorInfo items built on Base.Entities. It adds the ordering used for sorting and
 * lookups by id, name or uri. The explicit _TenorInfos members expose the base list operations to
 * COM callers, wrapping ranges, ids and uris in collection types they can use. Lookups return the
 * first match, and the name and uri lookups can skip one item by id.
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
    /// A collection of TenorInfo objects.
    /// </summary>
    [Serializable]
    [Guid("4664023F-2964-509E-A462-6D026231173A")]
    [ComDefaultInterface(typeof(_TenorInfos))]
    [ClassInterface(ClassInterfaceType.None)]
    public class TenorInfos : Base.Entities<API.TenorInfos, API.TenorInfo>, _TenorInfos
    {
        #region [ Interop Interface ]

        IEnumerator _TenorInfos.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _TenorInfos.FromArray(ref TenorInfo[] items)
        {
            FromArray(items);
        }

        void _TenorInfos.AddRange(TenorInfos items)
        {
            AddRange(items);
        }

        void _TenorInfos.InsertRange(int index, TenorInfos items)
        {
            InsertRange(index, items);
        }

        /// <summary>
        /// The base GetRange result is wrapped in a new TenorInfos, so interop callers get this
        /// type back.
        /// </summary>
        TenorInfos _TenorInfos.GetRange(int index, int count)
        {
            return new TenorInfos(GetRange(index, count));
        }

        Base.Int32Collection _TenorInfos.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _TenorInfos.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        TenorInfo[] _TenorInfos.ToArray()
        {
            return ToArray();
        }

        bool _TenorInfos.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _TenorInfos.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _TenorInfos.Reverse()
        {
            Reverse();
        }

        void _TenorInfos.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _TenorInfos.Remove(TenorInfo item)
        {
            Remove(item);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// The order follows the collection's SortBy: ascending id for UniqueIdentifier, ordinal
        /// ignore-case uri for Uri, and ordinal ignore-case name for every other value.
        /// </summary>
        protected override int Compare(TenorInfo x, TenorInfo y)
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

        public TenorInfo Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public TenorInfo Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        public override TenorInfo Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                // excludeId is not applied to id lookups. The expression is converted with
                // Convert.ToInt32 for each item tested, which throws for text that is not a
                // number.
                case Base.FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case Base.FindByMethod.Name:
                    // Example: Find("curve", FindByMethod.Name, 5) skips an item named CURVE with
                    // Id 5 and returns the next match. This string.Compare is culture-sensitive,
                    // unlike the ordinal sort.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other findBy becomes Id when Information.IsNumeric accepts the
                    // expression and Name otherwise, and the search repeats with the same
                    // exclusion and case settings.
                    return Find(expression, Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        #region [ Public Methods ]

        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        public TenorInfo this[string name]
        {
            // Case-insensitive name lookup; null when no item matches.
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            // Removes the first item found with this id, even when several items share it; Remove
            // by name works the same way.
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
        /// The default constructor reserves a capacity of 30.
        /// </summary>
        public TenorInfos() : base(30) { }

        public TenorInfos(int capacity) : base(capacity) { }

        public TenorInfos(IEnumerable<TenorInfo> items) : base(items) { }

        #endregion
    }
}
