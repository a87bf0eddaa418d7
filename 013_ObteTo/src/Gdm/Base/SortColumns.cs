/*
 * Keeps SortColumn entries in the generic Entities base. It adds lookup by id, name or display
 * name, and builds removal, membership tests and a name indexer on that lookup. Static helpers
 * switch the Enabled and direction flags of any SortColumn sequence. The explicit _SortColumns
 * members forward to base methods, wrapping range and id results in SortColumns and
 * Int32Collection. ResetSortOrder with defaults first makes every column ascending and disabled,
 * then copies direction and Enabled from each default it can match by display name.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
    [Serializable]
    [ComDefaultInterface(typeof(_SortColumns))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DC5CD440-4F3C-4628-890F-9C744115B626")]
    public class SortColumns : Entities<SortColumns, SortColumn>, _SortColumns
    {
        #region Instance Members

        #region Explicit SC Methods

        IEnumerator _SortColumns.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        void _SortColumns.FromArray(ref SortColumn[] columns)
        {
            this.FromArray(columns);
        }

        void _SortColumns.AddRange(SortColumns columns)
        {
            this.AddRange(columns);
        }

        void _SortColumns.InsertRange(Int32 index, SortColumns columns)
        {
            this.InsertRange(index, columns);
        }

        SortColumns _SortColumns.GetRange(Int32 index, Int32 count)
        {
            // The base range is wrapped in a new SortColumns through the enumerable constructor,
            // so the caller gets the typed collection.
            return new SortColumns(this.GetRange(index, count));
        }

        Int32Collection _SortColumns.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        #endregion

        #region Protected CRTP Methods

        /// <summary>
        /// Orders by Id when SortBy is SortByMethod.Id, and by Name for any other value, using
        /// ordinal comparison that ignores case. "amount" and "Amount" compare equal, and a null
        /// Name sorts before any string.
        /// </summary>
        protected override Int32 Compare(SortColumn x, SortColumn y)
        {
            Int32 result;

            if (this.SortBy == SortByMethod.Id)
            {
                result = x.Id.CompareTo(y.Id);
            }
            else
            {
                result = String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }

            return result;
        }

        #endregion

        #region Public CRTP Methods

        public SortColumn Find(Int32 id)
        {
            return Find((Object)id, FindByMethod.Id);
        }

        public SortColumn Find(String name)
        {
            return Find(name, FindByMethod.Name);
        }

        public override SortColumn Find(Object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, Boolean ignoreCase = true)
        {
            SortColumn result;

            switch (findBy)
            {
                case FindByMethod.Id:
                    // This branch does not test excludeId, unlike the two name branches. The
                    // expression is converted again for each entry compared.
                    result = this.FirstOrDefault((p) => p.Id == Convert.ToInt32(expression));
                    break;
                case FindByMethod.Name:
                    // With ignoreCase true, "Price" matches "price". An entry whose Id equals
                    // excludeId is skipped, and the first remaining match is returned, or null if
                    // none matches.
                    result = this.FirstOrDefault((p) => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    break;
                case FindByMethod.DisplayName:
                    // Same rule as Name, but it compares DisplayName, so a column is found by its
                    // alias, or by its name when the alias is empty.
                    result = this.FirstOrDefault((p) => String.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    break;
                default:
                    // Any other method, such as Code, is looked up by Id when
                    // Information.IsNumeric accepts the expression and by Name otherwise. Both
                    // targets are handled cases, so the recursion goes only one level deep.
                    result = Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Sets Enabled on each element in place; a null sequence is ignored.
        /// </summary>
        public static void EnableSortOrder(System.Collections.Generic.IEnumerable<SortColumn> sortOrder)
        {
            if (sortOrder != null)
            {
                sortOrder.ForEach((p) => p.Enabled = true);
            }
        }

        /// <summary>
        /// Disables sort order for specified SortColumns.
        /// </summary>
        /// <param name="sortOrder">Specified SortColumn objects.</param>
        public static void DisableSortOrder(System.Collections.Generic.IEnumerable<SortColumn> sortOrder)
        {
            if (sortOrder != null)
            {
                sortOrder.ForEach((p) => p.Enabled = false);
            }
        }

        /// <summary>
        /// Disables sort order and set direction to ascending for specified SortColumns.
        /// </summary>
        /// <param name="sortOrder">Specified SortColumn objects.</param>
        public static void ResetSortOrder(System.Collections.Generic.IEnumerable<SortColumn> sortOrder)
        {
            if (sortOrder != null)
            {
                // Every column in the sequence ends up ascending and disabled.
                sortOrder.ForEach((p) => { p.Ascending = true; p.Enabled = false; });
            }
        }

        public static void ResetSortOrder(System.Collections.Generic.IEnumerable<SortColumn> sortOrder, System.Collections.Generic.IEnumerable<SortColumn> defaultSortOrder)
        {
            if (sortOrder == null)
            {
                return;
            }

            // The sequence is taken through AsArray once, and that one result is both reset and
            // wrapped for lookup. Defaults are therefore applied to the same elements that were
            // just reset.
            var columns = sortOrder.AsArray();

            SortColumns.ResetSortOrder(columns);

            if (defaultSortOrder == null)
            {
                return;
            }

            // Wrapping the array gives access to Find by display name.
            var sortColumns = new SortColumns(columns);

            foreach (var defaultSortCriteria in defaultSortOrder)
            {
                // Matches are by DisplayName, ignoring case by default. A default whose display
                // name matches no column is skipped, and if names repeat, only the first match is
                // updated. Example: a default with alias "Date", descending and enabled makes the
                // column shown as "date" descending and enabled again.
                var sortCriteria = sortColumns.Find(defaultSortCriteria.DisplayName, FindByMethod.DisplayName);

                if (sortCriteria != null)
                {
                    sortCriteria.Ascending = defaultSortCriteria.Ascending;
                    sortCriteria.Enabled = defaultSortCriteria.Enabled;
                }
            }
        }

        #endregion

        public SortColumn this[String name]
        {
            // Goes through Find(String), so a name that matches nothing yields null rather than an
            // exception.
            get { return this.Find(name); }
        }

        /// <summary>
        /// Hides the base Remove overloads that take an id or a name. The column is found first,
        /// and the result, which may be null, is passed to base.Remove.
        /// </summary>
        new public void Remove(Int32 id)
        {
            base.Remove(this.Find(id));
        }

        new public void Remove(String name)
        {
            base.Remove(this.Find(name));
        }

        public Boolean Contains(Int32 id)
        {
            // Uses id lookup, which ignores excludeId and returns the first entry with that Id.
            return this.Find(id) != null;
        }

        public Boolean Contains(String name)
        {
            return this.Find(name) != null;
        }
        #endregion

        #region Explicit SC Methods

        SortColumn[] _SortColumns.ToArray()
        {
            return this.ToArray();
        }

        Boolean _SortColumns.Swap(Int32 fromIndex, Int32 toIndex)
        {
            return this.Swap(fromIndex, toIndex);
        }

        void _SortColumns.RemoveRange(Int32 index, Int32 count)
        {
            this.RemoveRange(index, count);
        }

        void _SortColumns.Reverse()
        {
            this.Reverse();
        }

        void _SortColumns.ReverseRange(Int32 index, Int32 count)
        {
            this.ReverseRange(index, count);
        }

        void _SortColumns.Remove(SortColumn column)
        {
            base.Remove(column);
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Passes an initial capacity of 10 to the base.
        /// </summary>
        public SortColumns()
            : base(10)
        {

        }

        public SortColumns(Int32 capacity)
            : base(capacity)
        {

        }

        public SortColumns(System.Collections.Generic.IEnumerable<SortColumn> columns)
            : base(columns)
        {

        }

        #endregion
    }
}
