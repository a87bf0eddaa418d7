/*
 * A COM-visible typed collection of AccessType items built on the shared Entities base. The
 * explicit _AccessTypes members pass straight through to the base list, and ranges, ids and uris
 * come back as new AccessTypes, Int32Collection or StringCollection objects. Sorting goes through
 * Compare, which is chosen by the current SortBy value. Lookups go through the overridden Find,
 * and the id and name overloads, the string indexer, Remove and Contains all route into it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Provides a COM-Visible collection of <see cref="AccessType"/>
    /// </summary>
    [Serializable]
    [Guid("314B42AB-6DDA-42cd-AE1D-5BD1A26229A5")]
    [ComDefaultInterface(typeof(_AccessTypes))]
    [ClassInterface(ClassInterfaceType.None)]
    public class AccessTypes : Entities<AccessTypes, AccessType>, _AccessTypes
    {
        #region Implements _AccessTypes

        IEnumerator _AccessTypes.GetEnumerator() => base.GetEnumerator();

        void _AccessTypes.FromArray(ref AccessType[] types) => base.FromArray(types);

        void _AccessTypes.AddRange(AccessTypes types) => base.AddRange(types);

        void _AccessTypes.InsertRange(int index, AccessTypes types)
            => base.InsertRange(index, types);

        /// <summary>
        /// The base range is wrapped in a new AccessTypes, so COM callers receive the collection
        /// type rather than the base range result.
        /// </summary>
        AccessTypes _AccessTypes.GetRange(int index, int count)
            => new AccessTypes(base.GetRange(index, count));

        Int32Collection _AccessTypes.GetIds() => new Int32Collection(this.GetIds());

        StringCollection _AccessTypes.GetUris() => new StringCollection(this.GetUris());

        AccessType[] _AccessTypes.ToArray()
              => base.ToArray();

        bool _AccessTypes.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

        void _AccessTypes.RemoveRange(int index, int count) => base.RemoveRange(index, count);

        void _AccessTypes.Reverse() => base.Reverse();

        void _AccessTypes.ReverseRange(int index, int count) => base.ReverseRange(index, count);

        void _AccessTypes.Remove(AccessType type) => base.Remove(type);
        #endregion

        #region Methods
        /// <summary>
        /// All string keys compare with ordinal, case-insensitive rules, so "read" and "READ" sort
        /// as equal.
        /// </summary>
        protected override int Compare(AccessType x, AccessType y)
        {
            switch (SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);
                case SortByMethod.Code:
                    // Code sorting uses the Accessor value, because the sort has no separate code
                    // field to compare.
                    return string.Compare(x.Accessor, y.Accessor, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Name:
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }
        /// <summary>
        /// Search for an item by Id.
        /// </summary>
        /// <param name="id">Value of Id.</param>
        /// <returns>The object if found, otherwise null.</returns>
        public AccessType Find(int id) => Find(id, FindByMethod.Id);

        /// <summary>
        /// Find an object by name.
        /// </summary>
        /// <param name="name">Value to search.</param>
        /// <returns>The object if found, otherwise null.</returns>
        public AccessType Find(string name)
            => Find(name, FindByMethod.Name);

        /// <summary>
        /// Find an object.
        /// </summary>
        /// <param name="expression">
        /// Value used to search, it will either be:
        /// - int for Id.
        /// - string for Name.
        /// </param>
        /// <param name="findBy"><see cref="FindByMethod"/> to search.</param>
        /// <param name="excludeId">Value of Id to be excluded from search i.e. no match.</param>
        /// <param name="ignoreCase">
        /// Indicate whether to use <see langword="case"/> insensitive comparison, default is true.
        /// </param>
        /// <returns>The object if found, otherwise null.</returns>
        public override AccessType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The Id case ignores excludeId. The expression is converted once per item
                    // checked, so a non-numeric string throws on the first item, unless the
                    // collection is empty.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Code:
                // Code shares the Name comparison, so a search by code matches on Name.
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.DisplayName:
                    // The input is trimmed and the text enclosed in parentheses is taken out. When
                    // there is such text, it is looked up by Name. Otherwise the whole, untrimmed
                    // input is compared with DisplayName.
                    var name = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                    if (string.IsNullOrEmpty(name))
                        return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    return Find(name, FindByMethod.Name, excludeId, ignoreCase);
                default:
                    // Any other method is chosen from the input: numeric input such as "42"
                    // becomes an Id search for 42, and anything else becomes a Name search.
                    return this.Find(expression, expression.IsNumeric() ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// An id that is not found gives an empty string here, and the enum default in
        /// GetAccessorType, instead of null.
        /// </summary>
        public string GetAccessor(int id) => this.FirstOrDefault(p => p.Id == id)?.Accessor ?? string.Empty;
        public AccessorType GetAccessorType(int id) => this.FirstOrDefault(p => p.Id == id)?.AccessorType ?? default(AccessorType);

        public AccessType this[string name] => Find(name);
        /// <summary>
        /// Find returns null when nothing matches, and that null is passed on to Remove.
        /// </summary>
        public void Remove(int id) => Remove(Find(id));
        public void Remove(string name) => Remove(Find(name));

        public bool Contains(int id) => Find(id) != null;
        public bool Contains(string name) => Find(name) != null;
        #endregion

        #region Constructors
        /// <summary>
        /// With no argument the collection starts with room for 10 items.
        /// </summary>
        public AccessTypes(): base(10) { }
        public AccessTypes(int capacity) : base(capacity) { }
        public AccessTypes(IEnumerable<AccessType> types) : base(types) { }
        #endregion
    }
}
