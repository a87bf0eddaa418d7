using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("667A5C47-D5D1-467E-8509-79C8D9ABD7A5"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_CurveGroups))]
    [Serializable()]
    public class CurveGroups : Entities<CurveGroups, CurveGroup>, _CurveGroups
    {
        #region ICOM helpers

        /// <summary>
        /// Explicit interface members expose the base collection operations to COM clients without
        /// adding extra public overloads.
        /// </summary>
        IEnumerator _CurveGroups.GetEnumerator() => base.GetEnumerator();

        void _CurveGroups.FromArray(ref CurveGroup[] groups) => base.FromArray(groups);

        void _CurveGroups.AddRange(CurveGroups groups) => base.AddRange(groups);

        void _CurveGroups.InsertRange(int index, CurveGroups groups) => base.InsertRange(index, groups);

        /// <summary>
        /// The range is wrapped in a new CurveGroups so that COM clients receive the COM-visible
        /// collection type.
        /// </summary>
        CurveGroups _CurveGroups.GetRange(int index, int count) => new CurveGroups(base.GetRange(index, count));

        Int32Collection _CurveGroups.GetIds() => new Int32Collection(this.GetIds());

        StringCollection _CurveGroups.GetUris() => new StringCollection(this.GetUris());

        #endregion

        /// <summary>
        /// Any sort mode other than Code sorts by Name, ignoring case.
        /// </summary>
        protected override int Compare(CurveGroup x, CurveGroup y)
        {
            int result;

            switch (SortBy)
            {
                case SortByMethod.Code:
                    result = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                    break;

                default:
                    result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Finds entity with the given id.
        /// </summary>
        public CurveGroup Find(int id) => Find(id, FindByMethod.Id);

        /// <summary>
        /// Finds entity with the given code (Code).
        /// </summary>
        public CurveGroup Find(string code) => Find(code, FindByMethod.Code);

        /// <summary>
        /// Finds entity in object list based on search method.
        /// </summary>
        public override CurveGroup Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Lookup by id does not apply excludeId. A non-numeric expression makes
                    // Convert.ToInt32 throw.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Code:
                    // excludeId lets a caller check whether a code is already used by another
                    // group while skipping the group being edited.
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.DisplayName:
                    // A display name that contains a code in parentheses is looked up by that
                    // code. Otherwise it is compared as a whole display name.
                    string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                    if (string.IsNullOrEmpty(code))
                        return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                    return Find(code, FindByMethod.Code, excludeId, ignoreCase);

                default:
                    // Any other search mode guesses from the value: numeric input is looked up by
                    // id, anything else by code.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Gets the entity at the specified index by code.
        /// </summary>
        public CurveGroup this[string code] => Find(code);

        /// <summary>
        /// Removes entity from the collection using its id.
        /// </summary>
        /// <param name="id">Specifies the entity id.</param>
        public void Remove(int id) => Remove(Find(id));

        /// <summary>
        /// Removes entity from the collection using its code.
        /// </summary>
        /// <param name="code">Specifies entity code.</param>
        public void Remove(string code) => Remove(Find(code));

        /// <summary>
        /// Checks if an entity exists in the collection using its id.
        /// </summary>
        /// <param name="id">Specifies the entity id.</param>
        /// <returns>True if exists; false otherwise.</returns>
        public bool Contains(int id) => Find(id) != null;

        /// <summary>
        /// Checks if an entity exists in the collection using its code.
        /// </summary>
        /// <param name="code">Specifies entity code.</param>
        /// <returns>True if exists; false otherwise.</returns>
        public bool Contains(string code) => Find(code) != null;

        #region Constructors

        /// <summary>
        /// The default constructor reserves room for 10 groups.
        /// </summary>
        public CurveGroups() : base(10) { }

        public CurveGroups(int capacity) : base(capacity) { }

        public CurveGroups(IEnumerable<CurveGroup> groups) : base(groups) { }

        #endregion

        #region ICOM helpers

        CurveGroup[] _CurveGroups.ToArray() => base.ToArray();

        bool _CurveGroups.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

        void _CurveGroups.RemoveRange(int index, int count) => base.RemoveRange(index, count);

        void _CurveGroups.Reverse() => base.Reverse();

        void _CurveGroups.ReverseRange(int index, int count) => base.ReverseRange(index, count);

        void _CurveGroups.Remove(CurveGroup group) => base.Remove(group);

        #endregion
    }
}
