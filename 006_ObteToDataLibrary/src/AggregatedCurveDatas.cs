using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
    /// <summary>
    ///     A collection of aggregated curveData objects.
    /// </summary>
    [Serializable]
    [ComDefaultInterface(typeof(_AggregatedCurveDatas))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BF8C7421-74D0-4637-8D99-BB2FD8B8C017")]
    public class AggregatedCurveDatas : Entities<AggregatedCurveDatas, AggregatedCurveData>, _AggregatedCurveDatas
    {
        #region "Inteface @_AggregatedCurveDatas"

        IEnumerator _AggregatedCurveDatas.GetEnumerator()
        {
            // Explicit COM interface members forward to the base list so COM clients and .NET
            // callers see the same contents.
            return GetEnumerator();
        }

        void _AggregatedCurveDatas.FromArray(ref AggregatedCurveData[] aggregatedCurveDatas)
        {
            base.FromArray(aggregatedCurveDatas);
        }

        void _AggregatedCurveDatas.AddRange(AggregatedCurveDatas aggregatedCurveDatas)
        {
            base.AddRange(aggregatedCurveDatas);
        }

        void _AggregatedCurveDatas.InsertRange(int index, AggregatedCurveDatas aggregatedCurveDatas)
        {
            base.InsertRange(index, aggregatedCurveDatas);
        }

        AggregatedCurveDatas _AggregatedCurveDatas.GetRange(int index, int count)
        {
            // The range is wrapped in a new collection so COM callers get this collection type
            // rather than the base list type.
            return new AggregatedCurveDatas(base.GetRange(index, count));
        }

        StringCollection _AggregatedCurveDatas.GetUris()
        {
            // GetUris is wrapped in a StringCollection so the list can cross the COM interface.
            return new StringCollection(this.GetUris());
        }

        AggregatedCurveData[] _AggregatedCurveDatas.ToArray()
        {
            return base.ToArray();
        }

        bool _AggregatedCurveDatas.Swap(int fromIndex, int toIndex)
        {
            // The base result is passed back unchanged so COM callers can tell whether the swap
            // happened.
            return base.Swap(fromIndex, toIndex);
        }

        void _AggregatedCurveDatas.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _AggregatedCurveDatas.Reverse()
        {
            base.Reverse();
        }

        void _AggregatedCurveDatas.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _AggregatedCurveDatas.Remove(AggregatedCurveData aggregatedCurveData)
        {
            base.Remove(aggregatedCurveData);
        }

        #endregion

        #region "Public"

        /// <summary>
        ///     Converts the aggregatedCurveData data to to a <see cref="DataTable" /> object where the data is stored in a
        ///     <see cref="NumericVector" /> class.
        /// </summary>
        /// <returns>
        ///     DataTable
        /// </returns>
        public override DataTable ToDataTable()
        {
            // A non-empty collection yields only the first item's rows; the other items are not
            // included in the table.
            if (Count > 0)
                return this[0].ToDataTable();

            // An empty collection still returns the same four columns as
            // AggregatedCurveData.ToDataTable, so callers can bind to a fixed schema with zero
            // rows.
            var tableCurveData = new DataTable
                                 {
                                     TableName = "AggregatedCurveData",
                                     Columns =
                                     {
                                         new DataColumn("Side", typeof(object)),
                                         new DataColumn("Volume", typeof(double)),
                                         new DataColumn("Price", typeof(double)),
                                         new DataColumn("Type", typeof(object))
                                     }
                                 };
            return tableCurveData;
        }

        #endregion

        #region "Compare + Find"

        /// <summary>
        ///     Override sorting criteria from the user based on their selections. If Sort is not applied, aggregatedCurveData are sorted by
        ///     'ModelName'.
        /// </summary>
        /// <param name="x">AggregatedCurveData</param>
        /// <param name="y">AggregatedCurveData</param>
        /// <returns>int</returns>
        protected override int Compare(AggregatedCurveData x, AggregatedCurveData y)
        {
            // Every branch compares without regard to case, and the result feeds the base sort, so
            // the ordering must stay consistent for any pair.
            switch (SortBy)
            {
                case SortByMethod.Type:
                    return x.BaseType.CompareTo(y.BaseType);

                // This branch orders by the fragment of ModelUri, not by the ModelName property;
                // the default branch is the one that uses ModelName.
                case SortByMethod.DisplayName:
                    return string.Compare(x.ModelUri.GetFragment(), y.ModelUri.GetFragment(), StringComparison.OrdinalIgnoreCase);

                case SortByMethod.Uri:
                    // The whole ModelUri is compared here, so items that share a fragment but
                    // differ earlier in the address are kept apart.
                    return string.Compare(x.ModelUri, y.ModelUri, StringComparison.OrdinalIgnoreCase);

                // Any SortBy value not listed falls back to ModelName, so a new SortByMethod
                // member needs its own case to behave differently.
                default:
                    return string.Compare(x.ModelName, y.ModelName, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        ///     Finds an aggregatedCurveData with the given uri.
        /// </summary>
        /// <param name="uri">AggregatedCurveData uri</param>
        /// <returns>AggregatedCurveData</returns>
        public AggregatedCurveData Find(string uri)
        {
            // The search is forced to go by address, so a plain model name passed here matches
            // only if it equals a ModelUri or AliasUri as a string.
            return Find(uri, FindByMethod.Uri);
        }

        /// <summary>
        ///     Finds an item by the given expression. By default it searches by uri when the expression is a uri, otherwise by model name.
        /// </summary>
        /// <param name="expression">Property value to search in.</param>
        /// <param name="findBy">One of the <see cref="FindByMethod" /> value.</param>
        /// <param name="excludeId">ID to be excluded from the search</param>
        /// <param name="ignoreCase">Is case insensitive search</param>
        /// <returns>AggregatedCurveData if exist otherwise null</returns>
        public override AggregatedCurveData Find(object expression, FindByMethod findBy, int excludeId = int.MinValue,
                                                 bool ignoreCase = true)
        {
            // The first match in collection order wins, so duplicate names or addresses hide the
            // later items.
            switch (findBy)
            {
                case FindByMethod.Name:
                    // Convert.ToString turns a null expression into an empty string, so null looks
                    // for an item whose ModelName compares equal to empty.
                    return this.FirstOrDefault(p => string.Compare(p.ModelName, Convert.ToString(expression), ignoreCase) == 0);

                case FindByMethod.Uri:
                    // A match on either the model address or the alias address is enough, so an
                    // item can be found through its alias.
                    return this.FirstOrDefault(p => string.Compare(p.ModelUri, Convert.ToString(expression), ignoreCase) == 0 || 
                                                    string.Compare(p.AliasUri, Convert.ToString(expression), ignoreCase) == 0);

                default:
                    // Any other FindByMethod is redirected once to Uri or ModelName0, both handled
                    // above, so the recursion always ends after one step.
                    return Find(expression, Convert.ToString(expression).IsUri() ? FindByMethod.Uri : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>
        ///     Presents a relative item in this collection.
        /// </summary>
        /// <param name="uri">AggregatedCurveData uri</param>
        /// <returns>AggregatedCurveData</returns>
        public AggregatedCurveData this[string uri] => Find(uri);

        /// <summary>
        ///     Removes a relative item.
        /// </summary>
        /// <param name="uri">AggregatedCurveData uri</param>
        public void Remove(string uri)
        {
            // Find returns null when nothing matches, and that null is passed on to the base
            // Remove.
            Remove(Find(uri));
        }

        /// <summary>
        ///     Find if item exists in this collection.
        /// </summary>
        /// <param name="uri">AggregatedCurveData uri</param>
        /// <returns>AggregatedCurveData</returns>
        public bool Contains(string uri)
        {
            // Goes through the same address-only search as Find(string), so aliases count as
            // present.
            return Find(uri) != null;
        }

        #endregion

        #region "Constructors"

        /// <summary>
        ///     An aggregatedCurveData collection.
        /// </summary>
        public AggregatedCurveDatas()
            : base(5)
        {
        }

        /// <summary>
        ///     An aggregatedCurveData collection with initial capacity.
        /// </summary>
        /// <param name="capacity">Initial items capacity</param>
        public AggregatedCurveDatas(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        ///     An aggregatedCurveData collection with range of aggregatedCurveData.
        /// </summary>
        /// <param name="aggregatedCurveDatas">List of aggregatedCurveData</param>
        public AggregatedCurveDatas(IEnumerable<AggregatedCurveData> aggregatedCurveDatas)
            : base(aggregatedCurveDatas)
        {
        }

        #endregion
    }
}
