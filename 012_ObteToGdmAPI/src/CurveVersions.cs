/*
 * Keeps a list of CurveVersion objects on top of Base.Entities, adding ordering, lookup by id,
 * name or URI, and removal and membership tests by id or name. The explicit interop members send
 * COM callers to the base collection's methods. Range, id and URI results come back as
 * CurveVersions, Int32Collection and StringCollection objects. Name and URI lookups ignore case
 * unless told otherwise. Every lookup returns the first match, or null when nothing matches.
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
    /// A collection of CurveVersion objects.
    /// </summary>
    [Serializable]
    [Guid("38ADF460-026B-57B6-A8C1-235B2FE3F213")]
    [ComDefaultInterface(typeof(_CurveVersions))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CurveVersions : Base.Entities<API.CurveVersions, API.CurveVersion>, _CurveVersions
    {
        #region [ Interop Interface ]

        IEnumerator _CurveVersions.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The ref array is passed on by value, so the caller's array variable is left as it was.
        /// </summary>
        void _CurveVersions.FromArray(ref CurveVersion[] items)
        {
            FromArray(items);
        }

        void _CurveVersions.AddRange(CurveVersions items)
        {
            AddRange(items);
        }

        void _CurveVersions.InsertRange(int index, CurveVersions items)
        {
            InsertRange(index, items);
        }

        CurveVersions _CurveVersions.GetRange(int index, int count)
        {
            // Wraps the base range in a new CurveVersions, so COM callers get this collection type
            // back.
            return new CurveVersions(GetRange(index, count));
        }

        Base.Int32Collection _CurveVersions.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _CurveVersions.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        CurveVersion[] _CurveVersions.ToArray()
        {
            return ToArray();
        }

        bool _CurveVersions.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _CurveVersions.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _CurveVersions.Reverse()
        {
            Reverse();
        }

        void _CurveVersions.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _CurveVersions.Remove(CurveVersion item)
        {
            Remove(item);
        }

        #endregion

        #region [ Private Methods]

        /// <summary>
        /// Orders by the current SortBy: id, modification date, modifier or URI; any other method
        /// falls back to the name. Text keys compare ordinally ignoring case, so "alpha" and
        /// "Alpha" tie.
        /// </summary>
        protected override int Compare(CurveVersion x, CurveVersion y)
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

        public CurveVersion Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public CurveVersion Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        public override CurveVersion Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    // Matching by id ignores excludeId. The expression is converted to an int for
                    // each item compared.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case Base.FindByMethod.Name:
                    // An item whose Id equals excludeId is never returned. With versions 7 and 9
                    // both named Base, Find("Base", Name, 7) gives version 9. The default
                    // int.MinValue excludes nothing unless an id has that value.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other method chooses by the expression: a value Information.IsNumeric
                    // accepts is searched as an id, any other as a name. The recursive call always
                    // passes Id or Name, both handled above, so it goes only one level deep.
                    return Find(expression, Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        #region [ Public Methods ]

        public virtual void ResetIds()
        {
            // Each version resets its own ids; the list itself and its order stay unchanged.
            this.ForEach(p => p.ResetIds());
        }

        public CurveVersion this[string name]
        {
            // Returns null when no version has that name, compared ignoring case.
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            // Looks up the first version with this id and hands it to the base collection's
            // Remove.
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
        /// Starts with room for 30 versions.
        /// </summary>
        public CurveVersions() : base(30) { }

        public CurveVersions(int capacity) : base(capacity) { }

        public CurveVersions(IEnumerable<CurveVersion> items) : base(items) { }

        #endregion
    }
}
