/*
 * A COM-visible list of CurveInfo summaries that builds on Entities<CurveInfos, CurveInfo> and
 * adds the ordering and lookup rules for curves. Compare chooses its sort key from the inherited
 * SortBy value. Find chooses the field to match from its findBy argument and returns the first
 * match in list order. The explicit _CurveInfos members pass COM calls on to the inherited list
 * operations. Results that are ranges or Uri lists are wrapped in new collection objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Linq;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// List of CurveInfo
    /// </summary>
    [Serializable]
    [Guid("CE73A161-DDB7-43D8-935B-CBFB76CB53AD")]
    [ComDefaultInterface(typeof(_CurveInfos))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CurveInfos : Entities<CurveInfos, CurveInfo>, _CurveInfos
    {
        #region Enumerable Members 

        IEnumerator _CurveInfos.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// The array reaches FromArray as a plain argument, so the ref parameter never hands a
        /// different array back to the caller.
        /// </summary>
        void _CurveInfos.FromArray(ref CurveInfo[] curves) => FromArray(curves);
        void _CurveInfos.AddRange(CurveInfos curves) => AddRange(curves);
        void _CurveInfos.InsertRange(int index, CurveInfos curves) => InsertRange(index, curves);
        /// <summary>
        /// Wraps the range returned by GetRange in a new CurveInfos, so COM callers get this
        /// collection type rather than the base result.
        /// </summary>
        CurveInfos _CurveInfos.GetRange(int index, int count) => new CurveInfos(GetRange(index, count));
        /// <summary>
        /// The Uris are returned in a new StringCollection, which the COM interface exposes in
        /// place of a generic sequence.
        /// </summary>
        StringCollection _CurveInfos.GetUris() => new StringCollection(this.GetUris());
        #endregion

        #region Sortable Members 

        /// <inheritdoc />
        protected override int Compare(CurveInfo x, CurveInfo y)
        {
            int cmp;
            // SortBy is inherited state, so the same two items can order differently depending on
            // how the list was configured before sorting.
            switch (SortBy)
            {
                case SortByMethod.Code:
                    cmp = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                    break;

                // Identifier sorts exactly like Code, ignoring case; "EOD" and "eod" compare as 0
                // and keep no defined relative order.
                case SortByMethod.Identifier:
                    cmp = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                    break;

                case SortByMethod.OnDate:
                    // Compares the DateTime values directly, so earlier process dates give a
                    // negative result and come first.
                    cmp = x.OnDate.CompareTo(y.OnDate);
                    break;

                case SortByMethod.Uri:
                    cmp = string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                    break;

                // Any SortBy value not listed above falls back to a case-insensitive comparison of
                // Name.
                default:
                    cmp = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    break;
            }
            return cmp;
        }

        #endregion

        #region CurveInfos Members

        /// <summary>
        /// Find the CurveInfo
        /// </summary>
        /// <param name="name">Name to search</param>
        /// <returns>Found CurveInfo; otherwise null</returns>
        public CurveInfo Find(string name) => Find(name, FindByMethod.Name, int.MinValue, true);

        /// <inheritdoc />
        public override CurveInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Convert.ToString turns a null expression into an empty string. That matches entries
            // whose field is empty, but not entries whose field is null.
            switch (findBy)
            {
                case FindByMethod.Code:
                    return this.FirstOrDefault(p =>
                        string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p =>
                        string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0);

                // Covers FindByMethod.Name, which Find(string) uses, and every other findBy value
                // not listed above.
                default:
                    return this.FirstOrDefault(p =>
                        string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0);
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor with capacity of 10
        /// </summary>
        public CurveInfos() : base(10) { }

        /// <summary>
        /// Initializes a new instance of List class that is empty and has the specified initial capacity
        /// </summary>
        /// <param name="capacity">Initial capacity</param>
        public CurveInfos(int capacity) : base(capacity) { }

        /// <summary>
        /// Initializes a new instance of List class using an enumerable collection of curves
        /// </summary>
        /// <param name="curves">Enumeration of curve to be copied</param>
        public CurveInfos(IEnumerable<CurveInfo> curves) : base(curves) { }

        #endregion
        #region _CurveInfos

        // These functions are not available to C# library client

        CurveInfo[] _CurveInfos.ToArray() => ToArray();
        bool _CurveInfos.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);
        void _CurveInfos.RemoveRange(int index, int count) => RemoveRange(index, count);
        void _CurveInfos.Reverse() => Reverse();
        void _CurveInfos.ReverseRange(int index, int count) => ReverseRange(index, count);
        void _CurveInfos.Remove(CurveInfo curve) => Remove(curve);

        #endregion
    }
}
