/*
 * Keeps an ordered list of DataSubscription items on top of the generic Entities base and adds
 * lookup, sorting and Id reset. The explicit _DataSubscriptions members only forward to base
 * members, wrapping results such as ranges, Id lists and Uri lists in their COM-facing collection
 * types. Find is the single lookup path: the Id and code overloads, the indexer, Remove and
 * Contains all go through it. Its DisplayName and default branches call it again with a narrower
 * method. Compare supplies the ordering chosen by SortBy.
 */
#nullable disable
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DataSubscriptions))]
    [Guid("B3F853BB-50F4-4C98-8184-D5E84054F7F6")]
    public class DataSubscriptions : Entities<DataSubscriptions, DataSubscription>, _DataSubscriptions
    {
        IEnumerator _DataSubscriptions.GetEnumerator()
            => GetEnumerator();

        void _DataSubscriptions.FromArray(ref DataSubscription[] subscriptions)
            => FromArray(subscriptions);

        void _DataSubscriptions.AddRange(DataSubscriptions subscriptions)
            => AddRange(subscriptions);

        void _DataSubscriptions.InsertRange(int index, DataSubscriptions subscriptions)
            => InsertRange(index, subscriptions);

        /// <summary>
        /// Wraps the base range in a new DataSubscriptions so the interface caller receives this
        /// collection type.
        /// </summary>
        DataSubscriptions _DataSubscriptions.GetRange(int index, int count)
            => new DataSubscriptions(GetRange(index, count));

        DataSubscription[] _DataSubscriptions.ToArray()
            => ToArray();

        Int32Collection _DataSubscriptions.GetIds()
            => new Int32Collection(this.GetIds());

        StringCollection _DataSubscriptions.GetUris()
            => new StringCollection(this.GetUris());

        bool _DataSubscriptions.Swap(int fromIndex, int toIndex)
            => Swap(fromIndex, toIndex);

        void _DataSubscriptions.RemoveRange(int index, int count)
            => RemoveRange(index, count);

        void _DataSubscriptions.Reverse()
            => Reverse();

        void _DataSubscriptions.ReverseRange(int index, int count)
            => ReverseRange(index, count);

        void _DataSubscriptions.Remove(DataSubscription subscription)
            => Remove(subscription);

        protected override int Compare(DataSubscription x, DataSubscription y)
        {
            int result;
            // Code compares ordinally ignoring case, Id compares numerically, and any other SortBy
            // value falls back to Name; string.Compare ranks a null text before any non-null one.
            switch (SortBy)
            {
                case SortByMethod.Code:
                    {
                        result = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                        break;
                    }

                case SortByMethod.Id:
                    {
                        result = x.Id.CompareTo(y.Id);
                        break;
                    }

                default:
                    {
                        result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                        break;
                    }
            }

            return result;
        }

        public DataSubscription Find(int id)
            => Find(id, FindByMethod.Id);

        public DataSubscription Find(string code)
            => Find(code, FindByMethod.Code);

        /// <summary>
        /// Returns the first match in list order, or null. excludeId skips one Id so a caller can
        /// look for a different item with the same text; its default int.MinValue excludes nothing
        /// unless an item has that Id. The Code, Name, Uri and DisplayName comparisons here are
        /// culture-sensitive, unlike the ordinal sort.
        /// </summary>
        public override DataSubscription Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    {
                        // This branch ignores excludeId. The expression is converted inside the
                        // predicate, so a non-numeric string throws FormatException once the list
                        // holds an item, an empty list returns null, and a null expression becomes
                        // 0.
                        return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    }

                case FindByMethod.Code:
                    {
                        return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    }

                case FindByMethod.Name:
                    {
                        return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    }

                case FindByMethod.Uri:
                    {
                        return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    }

                case FindByMethod.DisplayName:
                    {
                        // When GetEnclosed finds text between '(' and ')' in the trimmed
                        // expression, that text is looked up as a Code, matching the "{0} ({1})"
                        // display format. Otherwise the whole untrimmed expression is compared
                        // with each DisplayName.
                        string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                        return string.IsNullOrEmpty(code) ? this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId) : Find(code, FindByMethod.Code, excludeId, ignoreCase);
                    }

                default:
                    {
                        // Expressions that IsNumeric accepts go to Id and all others to Code, so
                        // the recursion ends after one more call.
                        return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
                    }
            }
        }

        /// <summary>
        /// Returns null when no code matches; matching ignores case.
        /// </summary>
        public DataSubscription this[string code]
            => Find(code);

        /// <summary>
        /// Removes the item with that Id that Find returns first.
        /// </summary>
        public void Remove(int id)
            => Remove(Find(id));

        public void Remove(string code)
            => Remove(Find(code));

        public bool Contains(int id)
            => Find(id) is not null;

        public bool Contains(string code)
            => Find(code) is not null;

        /// <summary>
        /// Resets each item's Id and its property item Ids to 0, leaving the order and count
        /// unchanged.
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Passes an initial capacity of 30 to the base.
        /// </summary>
        public DataSubscriptions() : base(30) { }

        public DataSubscriptions(int capacity)
            : base(capacity)
        { }

        /// <summary>
        /// Builds the collection from an existing sequence, as the GetRange wrapper does.
        /// </summary>
        public DataSubscriptions(IEnumerable<DataSubscription> subscriptions)
            : base(subscriptions)
        { }
    }
}
