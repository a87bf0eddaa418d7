/*
 * Keeps a list of TemplateInfo records on the Entities base, with ordering, lookup by id, code,
 * name, uri or display name, and id- or code-keyed removal and membership tests. The explicit
 * _TemplateInfos members forward to the base list and wrap results in TemplateInfos,
 * Int32Collection or StringCollection objects, giving COM callers concrete types. Compare
 * overrides the base ordering and picks its key from SortBy. Find(int), Find(string), Contains,
 * Remove by key and the string indexer all end in the one Find override, so its matching rules
 * decide what every one of them sees.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

using XmlWriter = System.Xml.XmlWriter;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [Guid("C322D11D-06B7-44fe-AD73-DFE72DF52259")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_TemplateInfos))]
    public class TemplateInfos : Entities<TemplateInfos, TemplateInfo>, _TemplateInfos
    {
        #region _TemplateInfos Members

        IEnumerator _TemplateInfos.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        /// <summary>
        /// The ref parameter is only read; the array goes to the base unchanged.
        /// </summary>
        void _TemplateInfos.FromArray(ref TemplateInfo[] templates)
        {
            base.FromArray(templates);
        }

        void _TemplateInfos.AddRange(TemplateInfos templates)
        {
            base.AddRange(templates);
        }

        void _TemplateInfos.InsertRange(Int32 index, TemplateInfos templates)
        {
            base.InsertRange(index, templates);
        }

        TemplateInfos _TemplateInfos.GetRange(Int32 index, Int32 count)
        {
            return new TemplateInfos(base.GetRange(index, count));
        }

        Int32Collection _TemplateInfos.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _TemplateInfos.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        #endregion

        #region Methods

        /// <summary>
        /// String keys compare ordinal and case-insensitive, so "abc" and "ABC" tie and order
        /// follows character codes, not culture; String.Compare puts null before any string. Any
        /// SortBy value not listed falls to Name, and ties return 0 with no second key.
        /// </summary>
        protected override int Compare(TemplateInfo x, TemplateInfo y)
        {
            int compare;

            switch (this.SortBy)
            {
                case SortByMethod.Id:
                    compare = x.Id.CompareTo(y.Id);
                    break;
                case SortByMethod.ModelType:
                    compare = x.ModelTypeId.CompareTo(y.ModelTypeId);
                    break;
                case SortByMethod.Code:
                    compare = String.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.Uri:
                    compare = String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.CreatedBy:
                    compare = String.Compare(x.CreatedBy, y.CreatedBy, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.ModifiedDate:
                    compare = x.ModifiedDate.CompareTo(y.ModifiedDate);
                    break;
                default:
                    compare = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    break;
            }

            return compare;
        }

        public TemplateInfo Find(int id)
        {
            return this.Find(id, FindByMethod.Id);
        }

        public TemplateInfo Find(string code)
        {
            return this.Find(code, FindByMethod.Code);
        }

        /// <summary>
        /// Returns the first match in list order, or null. excludeId skips items with that Id; its
        /// default Int32.MinValue matches no item unless an Id holds that value.
        /// </summary>
        public override TemplateInfo Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToInt32 runs once per item, so on an empty list nothing is
                    // converted; otherwise a null expression becomes 0 and matches items whose Id
                    // was reset, and a non-numeric string throws FormatException.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.IdExclude:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression) && p.Id != excludeId);
                case FindByMethod.Code:
                    // string.Compare with a bool compares under the current culture, unlike the
                    // ordinal rules in Compare; a null expression converts to an empty string.
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.DisplayName:
                    // When GetEnclosed yields a code, the search restarts by Code with the same
                    // exclude and case settings; otherwise the untrimmed expression is compared
                    // with DisplayName.
                    string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                    if (string.IsNullOrEmpty(code))
                        return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    else
                        return this.Find(code, FindByMethod.Code, excludeId, ignoreCase);
                default:
                    // Any other findBy picks Id when Information.IsNumeric accepts the expression
                    // and Code otherwise; both of those cases return directly, so this recursion
                    // goes at most one level deep.
                    return this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
            }
        }

        public virtual void ResetIds()
        {
            // Afterwards every item has Id 0, so Find(0) returns the first item and id lookups can
            // no longer tell items apart.
            this.ForEach(t => t.ResetIds());
        }

        #endregion

        #region Indexers

        /// <summary>
        /// Returns null instead of throwing when no code matches; matching ignores case.
        /// </summary>
        public TemplateInfo this[string code]
        {
            get { return this.Find(code, FindByMethod.Code); }
        }

        #endregion

        #region Remove Methods

        /// <summary>
        /// Removes only the first item with that id; any later duplicates stay in the list.
        /// </summary>
        public void Remove(int id)
        {
            this.Remove(this.Find(id));
        }

        public void Remove(string code)
        {
            this.Remove(this.Find(code));
        }

        #endregion

        #region Contains Methods

        /// <summary>
        /// Uses the same lookup as Find, so Contains(0) is true whenever any item's Id has been
        /// reset.
        /// </summary>
        public bool Contains(int id)
        {
            return this.Find(id) != null;
        }

        public bool Contains(string code)
        {
            return this.Find(code) != null;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// 50 is only the starting capacity handed to the base.
        /// </summary>
        public TemplateInfos() : base(50) { }

        public TemplateInfos(Int32 capacity) : base(capacity) { }

        public TemplateInfos(IEnumerable<TemplateInfo> templates) : base(templates) { }

        #endregion

        #region _TemplateInfos Members

        TemplateInfo[] _TemplateInfos.ToArray()
        {
            return base.ToArray();
        }

        bool _TemplateInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _TemplateInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _TemplateInfos.Reverse()
        {
            base.Reverse();
        }

        void _TemplateInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _TemplateInfos.Remove(TemplateInfo template)
        {
            base.Remove(template);
        }

        #endregion
    }
}
