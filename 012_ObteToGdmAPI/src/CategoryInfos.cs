/*
 * A list of CategoryInfo items built on Entities. It sorts by the SortBy setting and looks items
 * up by Id, Code, Name, DisplayName or Uri. The explicit _CategoryInfos members pass COM calls on
 * to the base list methods. The Get helpers turn a lookup key into another field and return a
 * caller-given default when nothing matches. The GetId and GetImportance helpers try Code before
 * Name.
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
    [Serializable]
    [Guid("4950AADE-4902-4D92-92D9-BBC7CEAF0D76")]
    [ComDefaultInterface(typeof(_CategoryInfos))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CategoryInfos : Entities<CategoryInfos, CategoryInfo>, _CategoryInfos
    {
        #region INTERFACE

        #region METHODS

        /// <summary>
        /// Unlike CalendarTypes, the fallback sort key is DisplayName. An explicit Name sort has
        /// its own case.
        /// </summary>
        protected override int Compare(CategoryInfo x, CategoryInfo y)
        {
            switch (SortBy)
            {
                case SortByMethod.IdNumber:
                    return x.Id.CompareTo(y.Id);

                case SortByMethod.Code:
                    return String.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);

                case SortByMethod.Name:
                    return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);

                case SortByMethod.Uri:
                    return String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                default:
                    return String.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase);
            }
        }

        #endregion

        #endregion
        #region METHODS

        IEnumerator _CategoryInfos.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _CategoryInfos.FromArray(ref CategoryInfo[] types)
        {
            FromArray(types);
        }

        void _CategoryInfos.AddRange(CategoryInfos types)
        {
            AddRange(types);
        }

        void _CategoryInfos.InsertRange(int index, CategoryInfos types)
        {
            InsertRange(index, types);
        }

        CategoryInfos _CategoryInfos.GetRange(int index, int count)
        {
            return new CategoryInfos(GetRange(index, count));
        }

        Int32Collection _CategoryInfos.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _CategoryInfos.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        CategoryInfo[] _CategoryInfos.ToArray()
        {
            return ToArray();
        }

        bool _CategoryInfos.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _CategoryInfos.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _CategoryInfos.Reverse()
        {
            Reverse();
        }

        void _CategoryInfos.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _CategoryInfos.Remove(CategoryInfo info)
        {
            base.Remove(info);
        }

        public CategoryInfo Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public CategoryInfo Find(string code)
        {
            return Find(code, FindByMethod.Code);
        }

        /// <summary>
        /// Returns the first match, or null. Id lookup ignores excludeId and converts the
        /// expression once per item tested. DisplayName is matched against the whole text here,
        /// with no extraction of a part in brackets.
        /// </summary>
        public override CategoryInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Code:
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.DisplayName:
                    return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // If Information.IsNumeric accepts the expression it is treated as an Id,
                    // otherwise as a Code. Both are explicit cases, so the recursion ends.
                    return Find(expression, (Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code), excludeId, ignoreCase);
            }
        }

        public string GetCode(string name, string @default = null)
        {
            var item = this.FirstOrDefault(p => string.Compare(p.DisplayName, name, StringComparison.OrdinalIgnoreCase) == 0);

            return (item == null) ? @default : item.Code;
        }

        public int GetId(string code, int @default = 0)
        {
            var item = this.FirstOrDefault(p => string.Compare(p.Code, code, StringComparison.OrdinalIgnoreCase) == 0);
            // Code is tried first, then Name. For example, GetId("misc") returns the Id of an item
            // coded "MISC" if one exists. Otherwise it returns the Id of an item named "Misc".
            // With neither, it returns @default.
            return item?.Id ?? this.FirstOrDefault(p => string.Compare(p.Name, code, StringComparison.OrdinalIgnoreCase) == 0)?.Id ?? @default;
        }

        public int GetImportance(string code, int @default = 0)
        {
            var item = this.FirstOrDefault(p => string.Compare(p.Code, code, StringComparison.OrdinalIgnoreCase) == 0);
            // Same Code-then-Name order as GetId, returning Importance or @default.
            return item?.Importance ?? this.FirstOrDefault(p => string.Compare(p.Name, code, StringComparison.OrdinalIgnoreCase) == 0)?.Importance ?? @default;
        }

        public string GetName(int id, string @default = "")
        {
            foreach (var p in this)
            {
                if (p.Id == id) return p.DisplayName;
            }
            return @default;
        }

        public string GetName(string code, string @default = null)
        {
            var p = Find(code);
            // Lookup is by Code through Find. With no match and no default, the code itself is
            // returned, so GetName("XYZ") gives "XYZ". A non-null default takes priority over the
            // code.
            return (p == null) ? @default ?? code : p.DisplayName;
        }

        #endregion

        #region PROPERTIES

        public CategoryInfo this[string code] => Find(code);

        #endregion

        #region METHODS

        /// <summary>
        /// When nothing matches, null is passed to Remove.
        /// </summary>
        public void Remove(int id) => Remove(Find(id));
        public void Remove(string code) => Remove(Find(code));
        public bool Contains(int id) => Find(id) != null;
        public bool Contains(string code) => Find(code) != null;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// The default constructor reserves room for 100 items.
        /// </summary>
        public CategoryInfos() : base(100) { }
        public CategoryInfos(int capacity) :
            base(capacity)
        { }

        public CategoryInfos(IEnumerable<CategoryInfo> infos) : base(infos) { }

        #endregion
    }
}
