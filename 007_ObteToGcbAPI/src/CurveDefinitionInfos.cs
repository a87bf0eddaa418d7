using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Data;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a data of CurveDefinitionInfo objects.
    /// </summary>    
    [Guid("27645488-226A-40BA-A0D9-CEE221CA8E64")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_CurveDefinitionInfos))]
    [Serializable]
    public class CurveDefinitionInfos : Entities<CurveDefinitionInfos, CurveDefinitionInfo>, _CurveDefinitionInfos
    {
        /// <summary>
        /// Creates object with a capacity of 100.
        /// </summary>
        public CurveDefinitionInfos() : base(100)
        {
        }

        /// <summary>
        /// Creates object with specified capacity.
        /// </summary>
        /// <param name="capacity"></param>
        public CurveDefinitionInfos(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Creates object copying the specified definitions.
        /// </summary>
        /// <param name="definitions"></param>
        public CurveDefinitionInfos(IEnumerable<CurveDefinitionInfo> definitions) : base(definitions)
        {
        }

        /// <summary>
        /// To array.
        /// </summary>
        /// <returns></returns>
        CurveDefinitionInfo[] _CurveDefinitionInfos.ToArray()
        {
            // COM clients reach the collection only through _CurveDefinitionInfos, so each
            // explicit member here forwards to the base Entities implementation and adds no
            // behaviour of its own.
            return base.ToArray();
        }

        /// <summary>
        /// Swaps IEntity's indicated by an index.
        /// </summary>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        /// <returns></returns>
        bool _CurveDefinitionInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        /// <summary>
        /// From array.
        /// </summary>
        /// <param name="definitions"></param>
        void _CurveDefinitionInfos.FromArray(ref CurveDefinitionInfo[] definitions)
        {  
            base.FromArray(definitions);
        }

        /// <summary>
        /// Merges two CurveDefinitionInfoss.
        /// </summary>
        /// <param name="definitions"></param>
        void _CurveDefinitionInfos.AddRange(CurveDefinitionInfos definitions)
        {
            base.AddRange(definitions);
        }

        /// <summary>
        /// Inserts collection to current collection
        /// </summary>
        /// <param name="index"></param>
        /// <param name="definitions"></param>
        void _CurveDefinitionInfos.InsertRange(int index, CurveDefinitionInfos definitions)
        {
            base.InsertRange(index, definitions);
        }

        /// <summary>
        /// Get object from given index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        CurveDefinitionInfos _CurveDefinitionInfos.GetRange(int index, int count)
        {
            // The base range is wrapped in a new CurveDefinitionInfos so COM callers get the typed
            // collection the interface declares.
            return new CurveDefinitionInfos(base.GetRange(index, count));
        }

        /// <summary>
        /// Removes indicated counts of ids objects
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        void _CurveDefinitionInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        /// <summary>
        /// Reverse this CurveDefinitionInfos items
        /// </summary>
        void _CurveDefinitionInfos.Reverse()
        {
            base.Reverse();
        }

        /// <summary>
        /// Reverses range of definitions
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        void _CurveDefinitionInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }


        /// <summary>
        /// Removes a CurveDefinitionInfo object.
        /// </summary>
        /// <param name="definition"></param>
        void _CurveDefinitionInfos.Remove(CurveDefinitionInfo definition)
        {
            base.Remove(definition);
        }

        /// <summary>
        /// Gets a enumerator.
        /// </summary>
        /// <returns></returns>
        IEnumerator _CurveDefinitionInfos.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Gets a CurveDefinitionInfos object as Int32Collection
        /// </summary>
        /// <returns></returns>
        Int32Collection _CurveDefinitionInfos.GetIds()
        {
            // Ids are copied into an Int32Collection because COM clients need a COM-visible
            // collection type rather than a generic sequence.
            return new Int32Collection(this.GetIds());
        }

        /// <summary>
        /// Gets the URIs.
        /// </summary>
        /// <returns></returns>
        StringCollection _CurveDefinitionInfos.GetUris()
        {
            // URIs are copied into a StringCollection for the same COM reason as the ids.
            return new StringCollection(this.GetUris());
        }

        /// <summary>
        /// Returns a data table containing Category, Product, Commodity and MarketBasis columns.
        /// </summary>
        public DataTable ToFilterTable()
        {
            // Builds one row per distinct Category, Product, Commodity and MarketBasis
            // combination, for use as filter choices.
            var dt = new DataTable("CurveDefinitionFilters");
            dt.Columns.Add(new DataColumn("Category", typeof(string)));
            dt.Columns.Add(new DataColumn("Product", typeof(string)));
            dt.Columns.Add(new DataColumn("Commodity", typeof(string)));
            dt.Columns.Add(new DataColumn("MarketBasis", typeof(string)) { Caption = "Market Basis" });

            // Keys are compared ignoring case, so "Power.Peak.Gas.X" and "power.peak.gas.x" give a
            // single row, and the first spelling seen is the one kept.
            HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (CurveDefinitionInfo d in this)
            {
                // Null fields join as empty text, so a null Product and an empty Product give the
                // same key. The key uses untrimmed values, so entries that differ only in
                // surrounding spaces give separate rows.
                var key = d.Category + "." + d.Product + "." + d.Commodity + "." + d.MarketBasis;
                if (hs.Add(key))
                {
                    DataRow dr = dt.NewRow();
                    // The stored cells are trimmed even though the key is not.
                    dr["Category"] = Strings.Trim(d.Category);
                    dr["Product"] = Strings.Trim(d.Product);
                    dr["Commodity"] = Strings.Trim(d.Commodity);
                    dr["MarketBasis"] = Strings.Trim(d.MarketBasis);

                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// Compares two CurveDefinitionInfo objects x and y and returns an 32-bit signed integer that indicates their
        /// relative values, less than zero if x is less than y, zero if x is equal to y, or greater than zero if x is
        /// greater than y.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        protected override int Compare(CurveDefinitionInfo x, CurveDefinitionInfo y)
        {
            // SortBy comes from the base collection. Any value other than Code or Category sorts
            // by Name. All three orders ignore case and put null before any string.
            switch (SortBy)
            {
                case SortByMethod.Code:
                    return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Category:
                    return string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Finds a CurveDefinitionInfo object from id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CurveDefinitionInfo Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Finds a CurveDefinitionInfo object from name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public CurveDefinitionInfo Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Finds a CurveDefinitionInfo object. (expression parameter is lookup value, findBy parameter is FindByMethod:
        /// Id (0), Code (1), Name (2) or Uri (4).
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="findBy"></param>
        /// <param name="excludeId"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public override CurveDefinitionInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The expression is converted on each comparison, so text that is not numeric
                    // throws FormatException. excludeId is not applied to Id lookups.
                    return this
                        .FirstOrDefault(p =>
                            p.Id == Convert.ToInt32(expression));
                case FindByMethod.Code:
                    return this
                        .FirstOrDefault(p =>
                            string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 &&
                            p.Id != excludeId);
                case FindByMethod.Name:
                    return this
                        .FirstOrDefault(p =>
                            string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 &&
                            p.Id != excludeId);
                case FindByMethod.Uri:
                    return this
                        .FirstOrDefault(p =>
                            string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 &&
                            p.Id != excludeId);
            }
            // Any other FindByMethod value is routed by the expression itself. For example, "42"
            // searches by Id and "Gas" searches by Name. This call always passes Id or Name, so it
            // cannot recurse again.
            return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
        }

        /// <summary>
        /// Gets item by Name
        /// </summary>
        /// <param name="name">Curve name</param>
        /// <returns>Returns item as CurveDefinitionInfo</returns>
        public CurveDefinitionInfo this[string name]
        {
            // Returns null instead of throwing when no definition has the name. Name matching
            // ignores case.
            get { return Find(name); }
        }

        /// <summary>
        /// Removes CurveDefinitionInfo object from list by Id.
        /// </summary>
        /// <param name="id">Curve definition id</param>
        public void Remove(int id)
        {
            // Finds the first match by id and hands the result to the base Remove.
            Remove(Find(id));
        }

        /// <summary>
        /// Removes CurveDefinitionInfo object from list by Name.
        /// </summary>
        /// <param name="name">Curve definition name</param>
        public void Remove(string name)
        {
            Remove(Find(name));
        }

        /// <summary>
        /// Determines whether this list contains the id.
        /// </summary>
        /// <param name="id">Curve definition id</param>
        /// <returns></returns>
        public bool Contains(int id)
        {
            // True when any entry has the id. With duplicate ids, only the first match counts.
            return Find(id) != null;
        }

        /// <summary>
        /// Determines whether this list contains the name.
        /// </summary>
        /// <param name="name">Curve definition name</param>
        /// <returns></returns>
        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        /// <summary>
        /// Gets a list of curve definition objects for specified array of uri's
        /// </summary>
        /// <param name="uris"></param>
        /// <returns></returns>
        public IEnumerable<CurveDefinitionInfo> GetCurveDefinitions(IEnumerable<string> uris)
        {
            // A null uris argument throws ArgumentNullException here. Duplicate URIs and URIs that
            // differ only in case collapse into one entry.
            var hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);
            // The result is lazy. It is evaluated on each enumeration, so entries added or removed
            // before then are reflected.
            return this.Where(p => hs.Contains(p.Uri));
        }
    }
}
