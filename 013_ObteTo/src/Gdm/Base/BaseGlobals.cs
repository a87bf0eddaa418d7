using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Class that supplements the _Globals file in a local assembly. At a minimum the local _Globals file must inherit this class.
    ///		Example: Public NotInheritable Class _Globals : Inherits BaseGlobals
    /// 
    /// Implements common enumerations, extension methods and access to the global objects for a ObteTo assembly.
    /// </summary>
    [ComVisible(false)]
    public abstract class BaseGlobals
    {
        #region Destination Accessors
        /// <summary>
        /// The empty data accessor
        /// </summary>
        public const string AT_EMPTY_ACCESSOR = "com.obteto.data.accessor.EmptyDataAccessor";
        /// <summary>
        /// The FAME accessor
        /// </summary>
        public const string AT_FAME_ACCESSOR = "com.obteto.data.accessor.fame.RmiAccessor";
        /// <summary>
        /// The RDBMS accessor
        /// </summary>
        public const string AT_RDBMS_ACCESSOR = "com.obteto.data.accessor.rdbms.TimeSeriesAccessor";
        /// <summary>
        /// The RDB table accessor
        /// </summary>
        public const string AT_RDBTABLE_ACCESSOR = "com.obteto.data.accessor.rdbms.QueryAccessor";
        /// <summary>
        /// The formula accessor
        /// </summary>
        public const string AT_FORMULA_ACCESSOR = "com.obteto.data.accessor.formula.FormulaDataAccessor";
        /// <summary>
        /// The file accessor
        /// </summary>
        public const string AT_FILE_ACCESSOR = "com.obteto.data.accessor.file.FileAccessor";
        /// <summary>
        /// The document accessor
        /// </summary>
        public const string AT_DOCUMENT_ACCESSOR = "com.obteto.data.accessor.EmptyDataAccessor";
        /// <summary>
        /// The GCport realtime curve accessor
        /// </summary>
        public const string AT_GCBRT_ACCESSOR = "com.obteto.data.accessor.gcbrt.GcbRTCurveDataAccessor";
        /// <summary>
        /// The MarketView accessor
        /// </summary>
        public const string AT_MV_ACCESSOR = "com.obteto.data.accessor.marketview.MVTimeSeriesAccessor";
        /// <summary>
        /// The any RDBMS accessor, prefixes must be unique to the system.
        /// NOTE: This value is hardcoded and shouldn't be changed.
        /// </summary>
        private const string AT_RDBMS_ANYACCESSOR = "com.obteto.data.accessor.rdbms.";
        /// <summary>
        /// The any mongo DB accessor, prefixes must be unique to the system.
        /// NOTE: This value is hardcoded and shouldn't be changed.
        /// </summary>
        private const string AT_MONGO_ANYACCESSOR = "com.obteto.data.accessor.mongo.";

        /// <summary>
        /// Gets the type of the accessor.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns>AccessorType.</returns>
        public static AccessorType GetAccessorType(string accessor)
        {
            // Checks run in order and the first hit wins. Comparison is ordinal and
            // case-insensitive. A null or unknown accessor fails every exact compare and falls
            // through to None.
            if (string.Compare(accessor, AT_EMPTY_ACCESSOR, StringComparison.OrdinalIgnoreCase) == 0)
                return AccessorType.None;
            if (string.Compare(accessor, AT_FAME_ACCESSOR, StringComparison.OrdinalIgnoreCase) == 0)
                return AccessorType.Fame;
            if (string.Compare(accessor, AT_RDBTABLE_ACCESSOR, StringComparison.OrdinalIgnoreCase) == 0)
                return AccessorType.RdbTable;
            // The exact RdbTable value also starts with the "rdbms." prefix, so its check must
            // stay above this one. Moved below, it would be classified as RdbTimeseries. Any value
            // under the "rdbms." or "mongo." prefix that no earlier exact check catches ends up
            // here.
            if (string.Compare(accessor, AT_RDBMS_ACCESSOR, StringComparison.OrdinalIgnoreCase) == 0 ||
                (!string.IsNullOrEmpty(accessor) && (accessor.StartsWith(AT_RDBMS_ANYACCESSOR, StringComparison.OrdinalIgnoreCase) || accessor.StartsWith(AT_MONGO_ANYACCESSOR, StringComparison.OrdinalIgnoreCase))))
                return AccessorType.RdbTimeseries;
            if (string.Compare(accessor, AT_FORMULA_ACCESSOR, StringComparison.OrdinalIgnoreCase) == 0)
                return AccessorType.Formula;
            if (string.Compare(accessor, AT_FILE_ACCESSOR, StringComparison.OrdinalIgnoreCase) == 0)
                return AccessorType.File;
            if (string.Compare(accessor, AT_GCBRT_ACCESSOR, StringComparison.OrdinalIgnoreCase) == 0)
                return AccessorType.GcbRT;
            if (string.Compare(accessor, AT_MV_ACCESSOR, StringComparison.OrdinalIgnoreCase) == 0)
                return AccessorType.MarketView;
            return string.Compare(accessor, AT_DOCUMENT_ACCESSOR, StringComparison.OrdinalIgnoreCase) == 0 ? AccessorType.Document : AccessorType.None;
        }

        /// <summary>
        /// Determines whether accessor type is file.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns></returns>
        public static bool IsAccessorTypeFile(string accessor)
        {
            return GetAccessorType(accessor) == AccessorType.File;
        }

        /// <summary>
        /// Determines whether [is accessor type formula] [the specified accessor].
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns></returns>
        public static bool IsAccessorTypeFormula(string accessor)
        {
            return GetAccessorType(accessor) == AccessorType.Formula;
        }

        /// <summary>
        /// Determines whether [is accessor type relational database table] [the specified accessor].
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns></returns>
        public static bool IsAccessorTypeRdbTable(string accessor)
        {
            return GetAccessorType(accessor) == AccessorType.RdbTable;
        }

        /// <summary>
        /// Determines whether [is accessor type relational database timeseries] [the specified accessor].
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns></returns>
        public static bool IsAccessorTypeRdbTimeseries(string accessor)
        {
            return GetAccessorType(accessor) == AccessorType.RdbTimeseries;
        }

        /// <summary>
        /// Determines whether [is accessor type fame] [the specified accessor].
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns></returns>
        public static bool IsAccessorTypeFame(string accessor)
        {
            return GetAccessorType(accessor) == AccessorType.Fame;
        }

        /// <summary>
        /// Determines whether [is accessor type document] [the specified accessor].
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns></returns>
        public static bool IsAccessorTypeDocument(string accessor)
        {
            return GetAccessorType(accessor) == AccessorType.Document;
        }

        /// <summary>
        /// Determines whether [is accessor type empty] [the specified accessor].
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns></returns>
        public static bool IsAccessorTypeEmpty(string accessor)
        {
            return GetAccessorType(accessor) == AccessorType.None;
        }

        /// <summary>
        /// Determines whether [is accessor type mongo] [the specified accessor].
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns></returns>
        public static bool IsAccessorTypeMongo(string accessor)
        {
            return GetAccessorType(accessor) == AccessorType.RdbTimeseries;
        }

        /// <summary>
        /// Determines whether [is accessor type GCbrt] [the specified accessor].
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns></returns>
        public static bool IsAccessorTypeGcbRT(string accessor)
        {
            return GetAccessorType(accessor) == AccessorType.GcbRT;
        }

        /// <summary>
        /// Determines whether [is accessor type market view] [the specified accessor].
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        /// <returns></returns>
        public static bool IsAccessorTypeMarketView(string accessor)
        {
            return GetAccessorType(accessor) == AccessorType.MarketView;
        }
        #endregion

        #region Web destination
        /// <summary>
        /// The GDM web services HTTP url
        /// </summary>
        public const string WS_DEFAULTHTTP_URL = "http://localhost:80/";
        /// <summary>
        /// The GDM web services HTTP namespace
        /// </summary>
        public const string WS_DEFAULTHTTP_NAMESPACE = "http://www.lorvidex.com";
        #endregion

        #region Base type conversions
        /// <summary>Gets the base data type.</summary>
        /// <param name="type">The type.</param>
        /// <returns>BaseType.</returns>
        public static BaseType GetBaseType(Type type)
        {
            // IsPrimitive is false for decimal, so decimal falls through to String.
            if (type.IsPrimitive && typeof(bool) != type)
                return BaseType.Numeric;

            if (typeof(DateTime) == type)
                return BaseType.DateTime;

            // Anything that is not primitive and not DateTime, such as string, decimal or enums,
            // maps to String.
            return typeof(bool) == type ? BaseType.Boolean : BaseType.String;
        }
        #endregion

        #region Sort tenor labels
        /// <summary>
        /// Enumerations as relative tenors.
        /// </summary>
        private enum RelativeTenors
        {
            M = 1,
            Q = 3,
            S = 6,
            Y = 12
        }

        /// <summary>
        /// The tenor sort order
        /// </summary>
        private static readonly string[] _TenorSortOrder = {"QHnn", "HHnn", "Hnn", "WD", "ON", "TN", "SPOT", "SN", "PROMPT", "DTD", "FD",
			                                                    "DA00", "DA", "CDA00", "CDA", "DAnn", "CDAnn", "DAILY", "yyyymmdd", "BOW", "SW", "SATnn", "SUNnn", "WKD", "WKDnn", "yyyyWKDnn",
			                                                    "WDNW", "WDNWnn", "WA00", "WA", "WAnn", "yyyyWWnn", "WWnn", "yyyyWBnn", "WBnn", "yyyyWnn", "Wnn", "BOM", "HMnn",
			                                                    "yyyyHMnn", "Mnn", "yyyyMnn", "BOQ", "yyyyQnn", "Qnn", "Snn", "SSnn", "SWnn", "yyyySsw", "yyyyHYnn", "HYnn",
			                                                    "BOY", "GYnn", "yyyyGY", "Ynn", "yyyyY", "others"};

        /// <summary>
        /// The tenor formats
        /// </summary>
        private static readonly Dictionary<string, string> _TenorFormats = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The identical tenors
        /// </summary>
        private static readonly Dictionary<string, bool> _IdenticalTenors = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets the tenor category regular expression.
        /// </summary>
        /// <value>
        /// The tenor regular expression.
        /// </value>
        private static Regex RegexTenorCategory
        {
            // Built lazily on first use from a resource pattern and reused after that. Matching is
            // case-insensitive.
            get { return _RegexTenorCategory ?? (_RegexTenorCategory = new Regex(ResModule.LoadResString("REGEX_TENORCATEGORY"), RegexOptions.Singleline | RegexOptions.IgnoreCase)); }
        }
        /// <summary>
        /// The tenor regular expression
        /// </summary>
        private static Regex _RegexTenorCategory;

        /// <summary>
        /// Sorts the tenor labels by given sorting option.
        /// </summary>
        /// <param name="tenors">The tenors.</param>
        /// <param name="sortOrder">The sort order.</param>
        /// <returns>Sorted tenor labels</returns>
        /// <exception cref="System.ArgumentNullException">tenors</exception>
        public static string[] SortTenors(IEnumerable<string> tenors, TenorSortOrder sortOrder)
        {
            return SortTenors(tenors, null, sortOrder);
        }

        /// <summary>
        /// Sorts the tenor labels by given sorting option.
        /// </summary>
        /// <param name="tenors">A collection of tenors.</param>
        /// <param name="indexes">The indexes.</param>
        /// <param name="sortOrder">The sort order.</param>
        /// <returns>Sorted tenor labels.</returns>
        /// <exception cref="System.ArgumentNullException">tenors</exception>
        public static string[] SortTenors(IEnumerable<string> tenors, IEnumerable<DateTime> indexes, TenorSortOrder sortOrder)
        {
            if (tenors == null)
                throw new ArgumentNullException(nameof(tenors));

            switch (sortOrder)
            {
                case TenorSortOrder.Default:
                    tenors = BlendTenors(tenors);
                    break;
                case TenorSortOrder.Maturity:
                case TenorSortOrder.Chronological:
                    // The Maturity order needs indexes. Passing null here throws
                    // ArgumentNullException from the private overload. Chronological is the
                    // same date order, for callers that pass the tenors' dates.
                    tenors = SortTenors(tenors, indexes, false);
                    break;
                case TenorSortOrder.ReverseChronological:
                    // The date order, latest date first.
                    tenors = SortTenors(tenors, indexes, false).Reverse();
                    break;
                case TenorSortOrder.Clusters:
                    tenors = GroupTenors(tenors);
                    break;
                case TenorSortOrder.Labels:
                    {
                        var sortTenors = tenors.ToArray();
                        // Array.Sort on strings uses the current culture's comparison.
                        Array.Sort(sortTenors);
                        tenors = sortTenors;
                    }

                    break;
            }


            // Every sort order ends with a case-insensitive Distinct, which keeps the first
            // spelling met after sorting.
            return tenors.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }

        /// <summary>
        /// Sorts the tenor labels by given sorting option.
        /// </summary>
        /// <param name="tenors">The tenors.</param>
        /// <returns></returns>
        private static IEnumerable<string> GroupTenors(IEnumerable<string> tenors)
        {
            // Groups are keyed by position in _TenorSortOrder, so groups come out in that list's
            // order. Every tenor maps to some entry, since unknown formats become "others", which
            // is in the list.
            var groupTenors = new SortedDictionary<int, KeyValuePair<string, object>>();
            foreach (var tenor in tenors)
            {
                var format = GetTenorFormat(tenor);
                var index = GetTenorSortIndex(tenor);

                if (!groupTenors.ContainsKey(index))
                {
                    // The container depends on the format. "others" uses a list that keeps input
                    // order and duplicates. "yyyy" formats use a case-insensitive set of whole
                    // labels. Other "nn" formats use a set of trailing digits only. Fixed labels
                    // keep only the first tenor seen.
                    if (format.Equals("others"))
                        groupTenors.Add(index, new KeyValuePair<string, object>(format, new List<string>(10)));
                    else if (format.StartsWith("yyyy"))
                        groupTenors.Add(index, new KeyValuePair<string, object>(format, new HashSet<string>(StringComparer.OrdinalIgnoreCase)));
                    else if (format.EndsWith("nn"))
                        groupTenors.Add(index, new KeyValuePair<string, object>(format, new HashSet<string>()));
                    else
                        groupTenors.Add(index, new KeyValuePair<string, object>(format, tenor));
                }

                if (format.Equals("others"))
                    ((List<string>)groupTenors[index].Value).Add(tenor);
                else if (format.StartsWith("yyyy"))
                    ((HashSet<string>)groupTenors[index].Value).Add(tenor);
                else if (format.EndsWith("nn"))
                    ((HashSet<string>)groupTenors[index].Value).Add(tenor.GetEndingDigits());
            }

            var sortedTenors = new List<string>();
            foreach (var gKvp in groupTenors)
            {
                if (gKvp.Value.Key.Equals("others"))
                    sortedTenors.AddRange((List<string>)gKvp.Value.Value);
                else if (gKvp.Value.Key.StartsWith("yyyy"))
                {
                    var tenorGroup = ((HashSet<string>)gKvp.Value.Value).ToArray();
                    Array.Sort(tenorGroup);
                    sortedTenors.AddRange(tenorGroup);
                }
                else if (gKvp.Value.Key.EndsWith("nn"))
                {
                    // Takes the leading uppercase letters of the format name, e.g. "WDNWnn" gives
                    // "WDNW" and "HMnn" gives "HM".
                    var suffix = new string(gKvp.Value.Key.TakeWhile(char.IsUpper).ToArray());
                    var tenorGroup = ((HashSet<string>)gKvp.Value.Value).ToArray();
                    // This is a string sort, not a numeric one. Digits "1", "12" and "2" sort as
                    // 1, 12, 2, so "M12" lands before "M2".
                    Array.Sort(tenorGroup);
                    sortedTenors.AddRange(tenorGroup.Select(vl => suffix + vl));
                }
                else
                    sortedTenors.Add((string)gKvp.Value.Value);
            }

            return sortedTenors.ToArray();
        }

        /// <summary>
        /// Sorts the tenor labels by given indexes.
        /// </summary>
        /// <param name="tenors">A collection of tenors.</param>
        /// <param name="indexes">Corresponding indexes for the tenors.</param>
        /// <returns>System.String[].</returns>
        /// <exception cref="System.ArgumentNullException">
        /// tenors
        /// or
        /// indexes
        /// </exception>
        public static string[] SortTenors(IEnumerable<string> tenors, IEnumerable<DateTime> indexes)
        {
            return SortTenors(tenors, indexes, true);
        }

        /// <summary>
        /// Sorts the tenors.
        /// </summary>
        /// <param name="tenors">
        /// The tenors.
        /// </param>
        /// <param name="indexes">
        /// The indexes.
        /// </param>
        /// <param name="distinct">
        /// A value indicating whether the output should be distinct.
        /// </param>
        /// <returns>
        /// The tenors sorted by maturity.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// tenors
        /// or
        /// indexes
        /// </exception>
        /// <exception cref="System.ArgumentNullException">tenors</exception>
        private static string[] SortTenors(IEnumerable<string> tenors, IEnumerable<DateTime> indexes, bool distinct)
        {
            if (tenors == null)
                throw new ArgumentNullException(nameof(tenors));

            if (indexes == null)
                throw new ArgumentNullException(nameof(indexes));

            // Array.Sort(keys, items) reorders the tenors by their date indexes, so both sequences
            // must be the same length and position-aligned. If the sort throws, for instance on a
            // length mismatch, the exception is swallowed and the tenors keep their input order.
            var sortIndexes = indexes.ToArray().ToUniqueSequence(false);
            var sortTenors = tenors.ToArray();
            try
            {
                Array.Sort(sortIndexes, sortTenors);
            }
            catch { }

            if (distinct)
                sortTenors = sortTenors.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();

            return sortTenors;
        }

        /// <summary>
        /// Sorts tenor labels by relative dependency.
        /// </summary>
        /// <param name="tenors">The indexes.</param>
        /// <returns>IEnumerable{String}.</returns>
        private static IEnumerable<string> BlendTenors(IEnumerable<string> tenors)
        {
            var unsorted = tenors.AsArray();
            if (unsorted.Length == 0) return unsorted;

            var sorted = new List<string>();
            //Put spot and prompt at the start.
            if (unsorted.Contains("SPOT", StringComparer.OrdinalIgnoreCase)) sorted.Insert(0, "SPOT");
            if (unsorted.Contains("PROMPT", StringComparer.OrdinalIgnoreCase)) sorted.Insert(0, "PROMPT");

            //Minutly: QH, HH, H
            var minutely = new List<string>();
            //Daily: DA
            var daily = new List<string>();
            //Weekly: W
            var weekly = new List<string>();

            var rawTenors = new SortedDictionary<int, List<string>>();

            foreach (var tenor in unsorted)
            {
                // Format is the leading run of letters. The switch below compares it
                // case-sensitively.
                var format = Strings.Trim(new string(tenor.TakeWhile(char.IsLetter).ToArray()));
                // Conversion.Val reads the leading number of the remainder and gives 0 when there
                // is none. For example, "M3" gives 3 and "GY" gives 0.
                var digits = Convert.ToInt32(Conversion.Val(new string(tenor.SkipWhile(char.IsLetter).ToArray())));
                var rel = -1;

                switch (format)
                {
                    case "H":
                    case "HH":
                    case "QH":
                        minutely.Add(tenor);
                        break;
                    case "DA":
                        daily.Add(tenor);
                        break;
                    case "W":
                    case "WA":
                        weekly.Add(tenor);
                        break;
                    case "M":
                        // Each bucket is keyed by the span in months. M3 and Q1 both give 3 and
                        // share a bucket, and so do Y1 and M12 at 12. Within a bucket the labels
                        // are sorted alphabetically.
                        rel = digits * (int)RelativeTenors.M;
                        break;
                    case "Q":
                        rel = digits * (int)RelativeTenors.Q;
                        break;
                    case "SS":
                    case "SW":
                    case "HY":
                        rel = digits * (int)RelativeTenors.S;
                        break;
                    case "Y":
                    case "GY":
                        rel = digits * (int)RelativeTenors.Y;
                        break;
                }

                if (rel > -1)
                {
                    if (!rawTenors.ContainsKey(rel))
                        rawTenors.Add(rel, new List<string>(5));
                    rawTenors[rel].Add(tenor);
                }
            }

            FormatTenors(minutely);
            sorted.AddRange(minutely);

            FormatTenors(daily);
            sorted.AddRange(daily);

            if (unsorted.Contains("BOW", StringComparer.OrdinalIgnoreCase)) sorted.Add("BOW");
            if (unsorted.Contains("WKD", StringComparer.OrdinalIgnoreCase)) sorted.Add("WKD");
            if (unsorted.Contains("WDNW", StringComparer.OrdinalIgnoreCase)) sorted.Add("WDNW");

            FormatTenors(weekly);
            sorted.AddRange(weekly);

            if (unsorted.Contains("BOM", StringComparer.OrdinalIgnoreCase)) sorted.Add("BOM");

            foreach (var arr in rawTenors.Select(kv => kv.Value.ToArray()))
            {
                Array.Sort(arr);
                sorted.AddRange(arr);
            }

            // Every input tenor must have been placed, or the original order is returned
            // unchanged. Unknown formats, lowercase formats the case-sensitive switch misses, and
            // duplicates of SPOT, PROMPT, BOW, WKD, WDNW or BOM all change the count.
            return unsorted.Length != sorted.Count ? unsorted : sorted.ToArray();
        }

        /// <summary>
        /// Sorts partial tenors by index.
        /// </summary>
        /// <param name="tenors">The tenors.</param>
        private static void FormatTenors(List<string> tenors)
        {
            if (tenors.Count == 0) return;

            var indexes = new List<string>();
            var sorter = new List<string>();
            sorter.AddRange(tenors);
            // All rebuilt labels take the letter prefix of the first entry. Entries without digits
            // are kept first, in their input order, ahead of the digit-sorted ones.
            var tenor = new string(tenors[0].TakeWhile(char.IsLetter).ToArray());
            tenors.Clear();
            foreach (var vl in sorter)
            {
                var index = vl.SkipWhile(c => !char.IsDigit(c)).ToArray();
                if (index.Length != 0)
                    indexes.Add(new string(index));
                else
                    tenors.Add(vl);
            }

            // A string sort, so "10" comes before "2".
            indexes.Sort();
            tenors.AddRange(indexes.Select(index => tenor + index));
        }

        /// <summary>
        /// Gets the category of the tenor.
        /// </summary>
        /// <param name="tenor">The tenor.</param>
        /// <returns>TenorCategory.</returns>
        public static TenorCategory GetTenorCategory(string tenor)
        {
            if (string.IsNullOrWhiteSpace(tenor))
                return TenorCategory.None;

            var m = RegexTenorCategory.Match(tenor);
            foreach (TenorCategory category in Enum.GetValues(typeof(TenorCategory)))
            {
                // Regex group names are the lowercased enum names. Enum.GetValues returns values
                // ordered by value, so the lowest matching category wins.
                if (m.Groups[Strings.LCase(category.ToString())].Length > 0)
                    return category;
            }

            // No group matched, so the enum's zero value is returned.
            return default(TenorCategory);
        }

        /// <summary>
        /// Gets the combined categories of the tenors.
        /// </summary>
        /// <param name="tenors">The tenors.</param>
        /// <returns>TenorCategory.</returns>
        public static TenorCategory GetTenorCategories(IEnumerable<string> tenors)
        {
            // Tenors are joined with single spaces so that the regex sees them as one string.
            return GetTenorCategories(string.Join(" ", tenors.AsArray()));
        }

        /// <summary>
        /// Gets the combined categories of the tenors.
        /// </summary>
        /// <param name="tenors">The tenors, separated by spaces.</param>
        /// <returns>TenorCategory.</returns>
        public static TenorCategory GetTenorCategories(string tenors)
        {
            var ret = TenorCategory.None;
            // Each match may contribute several categories, and the flags are ORed across all
            // matches.
            foreach (Match m in RegexTenorCategory.Matches(tenors))
            {
                foreach (TenorCategory category in Enum.GetValues(typeof(TenorCategory)))
                {
                    if (!ret.HasFlag(category) && m.Groups[Strings.LCase(category.ToString())].Length > 0)
                        ret |= category;
                }

                // Stops scanning once every flag in All is set, because further matches cannot add
                // to the result.
                if ((ret & TenorCategory.All) == TenorCategory.All) break;
            }

            return ret;
        }

        /// <summary>
        /// Gets the index of the tenor in the collection.
        /// </summary>
        /// <param name="tenors">The tenors.</param>
        /// <param name="tenor">The tenor.</param>
        /// <returns>The index, or -1 if not found.</returns>
        public static int GetTenorIndex(IEnumerable<string> tenors, string tenor)
        {
            return GetTenorIndex(tenors.AsArray(), tenor);
        }

        /// <summary>
        /// Gets the index of the tenor in the array.
        /// </summary>
        /// <param name="tenors">The tenors.</param>
        /// <param name="tenor">The tenor.</param>
        /// <returns>The index, or -1 if not found.</returns>
        public static int GetTenorIndex(string[] tenors, string tenor)
        {
            return tenors.IndexOf(p => IsTenorIdentical(p, tenor), -1);
        }

        /// <summary>
        /// Gets the index of the sort order.
        /// </summary>
        /// <param name="tenor">The tenor.</param>
        /// <returns></returns>
        private static int GetTenorSortIndex(string tenor)
        {
            return _TenorSortOrder.IndexOf(GetTenorFormat(tenor));
        }

        /// <summary>
        /// Gets the tenor format.
        /// </summary>
        /// <param name="tenor">The tenor.</param>
        /// <returns>System.String.</returns>
        private static string GetTenorFormat(string tenor)
        {
            if (string.IsNullOrWhiteSpace(tenor))
                return "others";

            // Results are cached per label, case-insensitively, for the life of the process. "m1"
            // and "M1" therefore share one entry.
            if (_TenorFormats.ContainsKey(tenor))
                return _TenorFormats[tenor];

            var format = "others";
            var m = RegexTenorCategory.Match(tenor);
            if (m.Success)
                format = _TenorSortOrder.FirstOrDefault(sv => m.Groups[sv].Length > 0) ?? "others";

            _TenorFormats.Add(tenor, format);
            return format;
        }

        /// <summary>
        /// Determines whether [is tenor identical] [the specified tenor a].
        /// </summary>
        /// <param name="tenorA">The tenor a.</param>
        /// <param name="tenorB">The tenor b.</param>
        /// <returns></returns>
        public static bool IsTenorIdentical(string tenorA, string tenorB)
        {
            // The cache key joins both labels in order, so (A,B) and (B,A) are cached separately.
            var key = tenorA + "·" + tenorB;

            if (_IdenticalTenors.ContainsKey(key))
                return _IdenticalTenors[key];

            if (string.Compare(tenorA, tenorB, StringComparison.OrdinalIgnoreCase) == 0)
            {
                _IdenticalTenors.Add(key, true);
                return true;
            }

            var formatA = GetTenorFormat(tenorA);
            var formatB = GetTenorFormat(tenorB);
            // Labels that differ are identical only when they share a non-year "nn" format and the
            // integer values of their trailing digits are equal. For example, "M01" and "M1"
            // match, while "2024M1" and "2024M01" do not.
            var ret = string.CompareOrdinal(formatA, formatB) == 0 && !formatA.StartsWith("yyyy") && formatA.EndsWith("nn") && tenorA.GetEndingDigits().ToInteger() == tenorB.GetEndingDigits().ToInteger();
            _IdenticalTenors.Add(key, ret);
            return ret;
        }
        #endregion

        #region Unit enumerations
        /// <summary>
        /// Gets a unit factor enumeration for the dimensions.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <returns>IEnumerable&lt;System.Int32&gt;.</returns>
        public static IEnumerable<int> GetConvertibleDimensions(UnitDimension dimension)
        {
            switch (dimension)
            {
                case UnitDimension.Speed:
                case UnitDimension.Length:
                    yield return (int)UnitDimension.Speed;
                    yield return (int)UnitDimension.Length;
                    break;
                case UnitDimension.Mass:
                case UnitDimension.Power:
                case UnitDimension.Volume:
                    yield return (int)UnitDimension.Mass;
                    yield return (int)UnitDimension.Power;
                    yield return (int)UnitDimension.Volume;
                    yield return (int)UnitDimension.Energy;
                    break;
                // Energy lists Mass, Power, Volume and itself, as Power, Mass and Volume all
                // include Energy.
                case UnitDimension.Energy:
                    yield return (int)UnitDimension.Mass;
                    yield return (int)UnitDimension.Power;
                    yield return (int)UnitDimension.Volume;
                    yield return (int)UnitDimension.Energy;
                    break;
                case UnitDimension.Angle:
                case UnitDimension.Temperature:
                case UnitDimension.Pressure:
                case UnitDimension.Frequency:
                    yield return (int)dimension;
                    break;
                // Dimensions not named above convert to every dimension.
                default:
                    foreach (UnitDimension d in Enum.GetValues(typeof(UnitDimension)))
                        yield return (int)d;
                    break;
            }
        }

        /// <summary>
        /// Gets the unit factor associates with the context.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="origin">The context.</param>
        /// <returns>IEnumerable&lt;KeyValuePair&lt;System.String, BaseType&gt;&gt;.</returns>
        public static IEnumerable<T> GetUnitFactors<T>(OriginKind origin)
            where T : IReadOnlyPropertyItem, new()
        {
            return GetUnitFactors<T>(origin, null);
        }

        /// <summary>
        /// Gets the unit factor names and basetypes associates with the context.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="origin">The origin.</param>
        /// <param name="filter">Filter with specific unit dimension.</param>
        /// <returns>IEnumerable&lt;PropertyItem&gt;.</returns>
        public static IEnumerable<T> GetUnitFactors<T>(OriginKind origin, object filter)
            where T : IReadOnlyPropertyItem, new()
        {
            // This is an iterator, so nothing runs and nothing throws until the result is
            // enumerated.
            switch (origin)
            {
                // Only these origins yield anything. Any other origin gives an empty sequence,
                // without even the custom and vendor defaults.
                case OriginKind.Profile:
                case OriginKind.Curve:
                case OriginKind.Matrix:
                case OriginKind.Tenor:
                case OriginKind.MatrixTenor:
                    // Information.IsNumeric accepts any numeric type, but the (int) cast unboxes.
                    // Filter must be a boxed int or a UnitDimension, or the cast throws
                    // InvalidCastException when the sequence is enumerated.
                    if (filter != null && Information.IsNumeric(filter) && Enum.IsDefined(typeof(UnitDimension), (int)filter))
                    {
                        switch ((UnitDimension)filter)
                        {
                            case UnitDimension.Energy:
                                // Activator needs a public (string, BaseType) constructor on T.
                                // The new() constraint does not guarantee one, and a missing
                                // constructor throws MissingMethodException during enumeration.
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.EnergyContent), BaseType.Numeric);
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimePeriod), BaseType.Numeric);
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimeFactor), BaseType.Numeric);
                                break;
                            case UnitDimension.Mass:
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.PowerWeightRatio), BaseType.Numeric);
                                break;
                            case UnitDimension.Power:
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.PowerWeightRatio), BaseType.Numeric);
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimePeriod), BaseType.Numeric);
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimeFactor), BaseType.Numeric);
                                break;
                            case UnitDimension.Speed:
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimePeriod), BaseType.Numeric);
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimeFactor), BaseType.Numeric);
                                break;
                            case UnitDimension.Volume:
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.EnergyContent), BaseType.Numeric);
                                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.PowerWeightRatio), BaseType.Numeric);
                                break;
                        }
                    }
                    else
                    {
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.EnergyContent), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.PowerWeightRatio), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimePeriod), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimeFactor), BaseType.Numeric);
                    }

                    // The custom and vendor unit and factor entries always close the list for the
                    // origins above, whatever the filter.
                    yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.CustomUnit), BaseType.Unit);
                    yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.CustomFactor), BaseType.Numeric);
                    yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.VendorUnit), BaseType.Unit);
                    yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.VendorFactor), BaseType.Numeric);
                    break;
            }
        }

        /// <summary>
        /// Gets the unit factor names and basetypes associates with the context.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dimension">The dimension.</param>
        /// <returns>IEnumerable&lt;PropertyItem&gt;.</returns>
        public static IEnumerable<T> GetUnitFactors<T>(UnitDimension dimension)
            where T : IReadOnlyPropertyItem, new()
        {
            // Passing the same dimension twice takes the same-dimension branch of the private
            // overload.
            return GetUnitFactors<T>(dimension, dimension);
        }

        /// <summary>
        /// Gets the unit factors for unit conversion between the from and the to dimension.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="from">The from.</param>
        /// <param name="to">The to.</param>
        /// <returns>IEnumerable&lt;PropertyItem&gt;.</returns>
        public static IEnumerable<T> GetUnitFactors<T>(UnitDimension from, UnitDimension to)
            where T : IReadOnlyPropertyItem, new()
        {
            return GetUnitFactors<T>(from, to, true);
        }

        /// <summary>
        /// Gets the unit factor names and basetypes associates with the context.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="from">The from dimension.</param>
        /// <param name="to">The to.</param>
        /// <param name="includeDefaults">if set to <c>true</c> [include defaults].</param>
        /// <returns>IEnumerable&lt;PropertyItem&gt;.</returns>
        private static IEnumerable<T> GetUnitFactors<T>(UnitDimension from, UnitDimension to, bool includeDefaults)
            where T : IReadOnlyPropertyItem, new()
        {
            // Same-dimension lists cover only the cases below. Length, Angle, Temperature,
            // Pressure and Frequency give nothing here but the defaults.
            if (from == to)
            {
                switch (from)
                {
                    case UnitDimension.Energy:
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimePeriod), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.EnergyContent), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimeFactor), BaseType.Numeric);
                        break;
                    case UnitDimension.Mass:
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.PowerWeightRatio), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.EnergyContent), BaseType.Numeric);
                        break;
                    case UnitDimension.Power:
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimePeriod), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.PowerWeightRatio), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimeFactor), BaseType.Numeric);
                        break;
                    case UnitDimension.Speed:
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimePeriod), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimeFactor), BaseType.Numeric);
                        break;
                    case UnitDimension.Volume:
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.EnergyContent), BaseType.Numeric);
                        yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.PowerWeightRatio), BaseType.Numeric);
                        break;
                }
            }
            else if ((from == UnitDimension.Speed && to == UnitDimension.Length) || (from == UnitDimension.Length && to == UnitDimension.Speed))
            {
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimePeriod), BaseType.Numeric);
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimeFactor), BaseType.Numeric);
            }
            else if ((from == UnitDimension.Power && to == UnitDimension.Energy) || (from == UnitDimension.Energy && to == UnitDimension.Power))
            {
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimePeriod), BaseType.Numeric);
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.TimeFactor), BaseType.Numeric);
            }
            else if ((from == UnitDimension.Power && to == UnitDimension.Volume) || (from == UnitDimension.Volume && to == UnitDimension.Power))
            {
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.PowerWeightRatio), BaseType.Numeric);
            }
            else if ((from == UnitDimension.Power && to == UnitDimension.Mass) || (from == UnitDimension.Mass && to == UnitDimension.Power))
            {
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.PowerWeightRatio), BaseType.Numeric);
            }
            else if (from == UnitDimension.Energy && to == UnitDimension.Volume)
            {
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.EnergyContent), BaseType.Numeric);
            }
            else if (from == UnitDimension.Volume && to == UnitDimension.Energy)
            {
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.EnergyContent), BaseType.Numeric);
            }
            else if ((from == UnitDimension.Mass && to == UnitDimension.Volume) || (from == UnitDimension.Volume && to == UnitDimension.Mass))
            {
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
            }
            else if (from == UnitDimension.Mass && to == UnitDimension.Energy)
            {
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.Density), BaseType.Numeric);
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.EnergyContent), BaseType.Numeric);
            }
            else if (to != UnitDimension.Angle && to != UnitDimension.Temperature && to != UnitDimension.Pressure && to != UnitDimension.Frequency)
            {
                foreach (var u in GetUnitFactors<T>(from, from, false))
                    yield return u;
            }

            // Public callers always pass true, so the four custom and vendor entries end every
            // list.
            if (includeDefaults)
            {
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.CustomUnit), BaseType.Unit);
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.CustomFactor), BaseType.Numeric);
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.VendorUnit), BaseType.Unit);
                yield return (T)Activator.CreateInstance(typeof(T), nameof(UnitFactor.VendorFactor), BaseType.Numeric);
            }
        }
        #endregion

        #region Policy uri property keys
        /// <summary>
        /// Resolves a string of uri property keys to a collection of PolicyCategory
        /// enumerator values.
        /// </summary>
        /// <param name="uris"></param>
        /// <returns>PropertyPolicyCategory.</returns>
        public static PolicyCategory GetPolicyCategories(IEnumerable<string> uris)
        {
            var ret = PolicyCategory.None;
            // A null sequence throws NullReferenceException. Null or blank entries contribute
            // None.
            foreach (var uri in uris)
            {
                ret |= GetPolicyCategory(uri);
                // Stops once every flag in All is set.
                if ((ret & PolicyCategory.All) == PolicyCategory.All) break;
            }

            return ret;
        }

        /// <summary>
        /// Resolves a string uri property key to a PolicyCategory enumerator value.
        /// </summary>
        /// <param name="uri">The uri.</param>
        /// <returns>PropertyPolicyCategory.</returns>
        public static PolicyCategory GetPolicyCategory(string uri)
        {
            if (string.IsNullOrWhiteSpace(uri))
                return PolicyCategory.None;

            var m = RegexPolicyCategory.Match(uri);
            // Groups are named after the lowercased enum names, and the lowest matching value
            // wins. When nothing matches, FirstOrDefault gives the zero value.
            return Enum.GetValues(typeof(PolicyCategory)).Cast<PolicyCategory>().FirstOrDefault(ev => m.Groups[Strings.LCase(ev.ToString())].Length > 0);
        }

        /// <summary>
        /// Gets the policy category regular expression.
        /// </summary>
        /// <value>
        /// The policy regular expression.
        /// </value>
        private static Regex RegexPolicyCategory
        {
            // Built lazily on first use and reused after that. Matching is case-insensitive.
            get { return _RegexPolicyCategory ?? (_RegexPolicyCategory = new Regex(ResModule.LoadResString("REGEX_POLICYCATEGORY"), RegexOptions.Singleline | RegexOptions.IgnoreCase)); }
        }
        /// <summary>
        /// The policy regular expression
        /// </summary>
        private static Regex _RegexPolicyCategory;
        #endregion

        #region Global access
        /// <summary>
        /// Determines whether the given keyword is a reserved sql keyword.
        /// </summary>
        /// <param name="keyword">The keyword.</param>
        /// <returns>The keyword.</returns>
        public static bool IsReservedSqlKeyword(string keyword)
        {
            return ReservedSqlKeywords.Contains(keyword, true);
        }

        /// <summary>
        /// Gets the reserved sql keywords.
        /// </summary>
        /// <value>
        /// The reserved sql keywords.
        /// </value>
        public static ReadOnlyStringCollection ReservedSqlKeywords
        {
            get
            {
                // Loaded once from resource 110 and split on ";". Later changes to the resource
                // are not seen until the process restarts.
                return _ReservedSqlKeywords ??
                       (_ReservedSqlKeywords = new ReadOnlyStringCollection(ResModule.LoadResString(110), ";", SplitOptions.None));
            }
        }
        /// <summary>
        /// The reserved SQL keywords
        /// </summary>
        private static ReadOnlyStringCollection _ReservedSqlKeywords;

        /// <summary>
        /// Determines whether the given version name is a reserved name, i.e Current, Base, Shock etc ...
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The name.</returns>
        public static bool IsReservedVersionName(string name)
        {
            return ReservedVersionNames.Contains(name, true);
        }

        /// <summary>
        /// Gets the reserved version names.
        /// </summary>
        /// <value>
        /// The reserved version names.
        /// </value>
        public static ReadOnlyStringCollection ReservedVersionNames
        {
            // Loaded once from resource 111 and split on ";".
            get { return _ReservedVersionNames ?? (_ReservedVersionNames = new ReadOnlyStringCollection(ResModule.LoadResString(111), ";", SplitOptions.None)); }
        }
        /// <summary>
        /// The reserved version names
        /// </summary>
        private static ReadOnlyStringCollection _ReservedVersionNames;

        /// <summary>
        /// Determines whether [is version name that will create a dated copy].
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static bool IsDatedCopyVersionName(string name)
        {
            // Null and empty names never count as dated-copy names.
            return !string.IsNullOrEmpty(name) && RegexDatedCopy.Match(name).Success;
        }

        /// <summary>
        /// Gets the regular expression for version names to dated copies.
        /// </summary>
        /// <value>
        /// The regular expression.
        /// </value>
        private static Regex RegexDatedCopy
        {
            // Unlike the other patterns, this one is built without IgnoreCase, so version names
            // are matched case-sensitively.
            get { return _RegexDatedCopy ?? (_RegexDatedCopy = new Regex(ResModule.LoadResString("REGEX_DATEDCOPY"), RegexOptions.Singleline)); }
        }
        /// <summary>
        /// The regular expression to version names
        /// </summary>
        private static Regex _RegexDatedCopy;
        #endregion

        #region Timezone handling
        /// <summary>
        /// Parses from time zone.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="tz">The tz.</param>
        /// <param name="default">The default.</param>
        /// <returns></returns>
        public static DateTime ParseFromTimeZone(object value, string tz, DateTime @default = default(DateTime))
        {
            // A null time zone means the server time zone is used.
            return CoreGlobals.ParseDateTime(value, TimeZone.GetTimeZoneInfo(tz ?? TimeZone.ServerTimeZone), @default);
        }

        /// <summary>
        /// Parses from time zone.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="tz">The time zone.</param>
        /// <param name="cultureName">Name of the culture.</param>
        /// <param name="default">The default.</param>
        /// <returns>DateTime.</returns>
        public static DateTime ParseFromTimeZone(object value, string tz, string cultureName, DateTime @default = default(DateTime))
        {
            return CoreGlobals.ParseDateTime(value, TimeZone.GetTimeZoneInfo(tz ?? TimeZone.ServerTimeZone), cultureName, @default);
        }

        /// <summary>
        /// Parses from time zone.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="tz">The time zone.</param>
        /// <param name="format">The format.</param>
        /// <param name="cultureName">Name of the culture.</param>
        /// <param name="default">The default.</param>
        /// <returns>DateTime.</returns>
        public static DateTime ParseFromTimeZone(object value, string tz, string format, string cultureName, DateTime @default = default(DateTime))
        {
            return CoreGlobals.ParseDateTime(value, TimeZone.GetTimeZoneInfo(tz ?? TimeZone.ServerTimeZone), format, cultureName, @default);
        }

        /// <summary>
        /// Parses from time zone.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="tz">The time zone.</param>
        /// <returns>DateTime.</returns>
        public static DateTime ParseFromTimeZone(string value, string tz)
        {
            return CoreGlobals.ParseDateTime(value, TimeZone.GetTimeZoneInfo(tz ?? TimeZone.ServerTimeZone));
        }

        /// <summary>
        /// Converts the time with zone to <see cref="TimeZoneInfo.Local"/>.
        /// This is no reversible operation because of daylight saving.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <param name="tz">The tz.</param>
        /// <returns>DateTime.</returns>
        public static DateTime ConvertTimeWithZoneToLocal(DateTime dateTime, string tz)
        {
            // If the zone lookup returns null, Local is used as the source, which leaves the time
            // unchanged. TimeZoneInfo.ConvertTime throws ArgumentException when dateTime.Kind is
            // Local or Utc and the source zone is not that same zone.
            return TimeZoneInfo.ConvertTime(dateTime, TimeZone.GetTimeZoneInfo(tz ?? TimeZone.ServerTimeZone) ?? TimeZoneInfo.Local, TimeZoneInfo.Local);
        }

        /// <summary>
        /// Parses from time zone.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="tz">The time zone.</param>
        /// <param name="cultureName">Name of the culture.</param>
        /// <returns>DateTime.</returns>
        public static DateTime ParseFromTimeZone(string value, string tz, string cultureName)
        {
            return CoreGlobals.ParseDateTime(value, TimeZone.GetTimeZoneInfo(tz ?? TimeZone.ServerTimeZone), cultureName);
        }

        /// <summary>
        /// Parses from time zone.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="tz">The time zone.</param>
        /// <param name="format">The format.</param>
        /// <param name="cultureName">Name of the culture.</param>
        /// <returns>DateTime.</returns>
        public static DateTime ParseFromTimeZone(string value, string tz, string format, string cultureName)
        {
            return CoreGlobals.ParseDateTime(value, TimeZone.GetTimeZoneInfo(tz ?? TimeZone.ServerTimeZone), format, cultureName);
        }
        #endregion Timezone handling

        #region Value formatting
        /// <summary>
        /// Formats the value to a specific string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="baseType">Type of the base.</param>
        /// <param name="style">The style.</param>
        /// <returns>System.String.</returns>
        public static string FormatValue(object value, BaseType baseType, string style = "")
        {
            switch (baseType)
            {
                case BaseType.Boolean:
                    return CoreGlobals.FormatBoolean(value, style);
                case BaseType.DateTime:
                    return CoreGlobals.FormatDateTime(value, style);
                case BaseType.Numeric:
                    return CoreGlobals.FormatDouble(value, style);
                default:
                    // Strings and anything else not covered above use Convert.ToString. Null
                    // becomes an empty string.
                    return value != null ? Convert.ToString(value) : string.Empty;
            }
        }

        /// <summary>
        /// Parses the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="baseType">Type of the base.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>System.Nullable&lt;System.Object&gt;.</returns>
        public static object ParseValue(object value, BaseType baseType, object defaultValue = null)
        {
            return CoreGlobals.ParseValue(value, baseType.GetValueType(), defaultValue);
        }
        #endregion Value formatting

        #region Display name formatting
        /// <summary>
        /// Formats the display name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="code">The code.</param>
        /// <param name="format">
        /// The format.
        /// <para>Default = {0} ({1})</para>
        /// </param>
        /// <param name="nameCasing">
        /// The name casing.
        /// </param>
        /// <param name="codeCasing">
        /// The code casing.
        /// </param>
        /// <returns><see cref="string"/></returns>
        public static string GetDisplayName(string name, string code, string format = null, TextCasing nameCasing = TextCasing.Unchanged, TextCasing codeCasing = TextCasing.Unchanged)
        {
            // With no name, the cased code is returned, or an empty string when the code is null
            // too.
            if (string.IsNullOrWhiteSpace(name))
                return (code != null ? code.ToTextCase(codeCasing) : null) ?? string.Empty;

            if (string.IsNullOrWhiteSpace(code))
                return name.ToTextCase(nameCasing);

            // When code and name are equal ignoring case, only the name is returned, and
            // nameCasing is not applied. Otherwise the default format gives, for example, "Brent
            // (BRN)".
            return string.Compare(code, name, StringComparison.OrdinalIgnoreCase) == 0 ? name
                                   : string.Format(format ?? "{0} ({1})", name.ToTextCase(nameCasing), code.ToTextCase(codeCasing));
        }
        #endregion Display name formatting

        #region Type conversion
        /// <summary>
        /// Converts to <see cref="DataTable"/>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">The list.</param>
        /// <param name="propertyNames">The property names.</param>
        /// <returns>DataTable.</returns>
        public static DataTable ConvertToTable<T>(IEnumerable<T> list, params string[] propertyNames)
        {
            // A null list throws here, before the try. The table name is the runtime type name of
            // the list, e.g. "List`1".
            var table = new DataTable { TableName = list.GetType().Name };

            try
            {
                var propertyInfos = GetProperties(typeof(T), propertyNames);
                // No matching properties gives an empty table with no columns.
                if (propertyInfos.Length == 0)
                    return table;

                table.MinimumCapacity = 50;
                foreach (var info in propertyInfos)
                {
                    var atb = info.GetCustomAttribute<GdmElementAttribute>() ?? new GdmElementAttribute(GdmElementFlags.Column | GdmElementFlags.Transform);
                    // Every column is typed string, so DataRow converts each assigned property
                    // value to string.
                    table.Columns.Add(new DataColumn(info.Name, typeof(string)) { Caption = atb.Caption });
                }

                foreach (var obj in list)
                {
                    object val = obj;
                    var newRow = table.NewRow();
                    for (var i = 0; i < propertyInfos.Length; i++)
                    {
                        var info = propertyInfos[i];
                        newRow[i] = info.GetValue(val, null);
                    }

                    table.Rows.Add(newRow);
                }
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch { }

            return table;
        }

        /// <summary>
        /// Converts to <see cref="System.Data.DataTable" />.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">The list.</param>
        /// <param name="propertyNames">The property names.</param>
        /// <returns>DataTable.</returns>
        public static DataTable ConvertToStringTable<T>(IEnumerable<T> list, params string[] propertyNames)
        {
            var table = new DataTable { TableName = list.GetType().Name };

            try
            {
                var propertyInfos = GetProperties(typeof(T), propertyNames);
                if (propertyInfos.Length == 0)
                    return table;

                table.MinimumCapacity = 50;
                foreach (var info in propertyInfos)
                {
                    var atb = info.GetCustomAttribute<GdmElementAttribute>() ?? new GdmElementAttribute(GdmElementFlags.Column | GdmElementFlags.Transform);
                    table.Columns.Add(new DataColumn(info.Name, typeof(string)) { Caption = atb.Caption });
                }

                foreach (var obj in list)
                {
                    object val = obj;
                    var newRow = table.NewRow();
                    for (var i = 0; i < propertyInfos.Length; i++)
                    {
                        var info = propertyInfos[i];
                        // Values are converted with ToString before they are stored. Null values
                        // stay null.
                        newRow[i] = info.GetValue(val, null)?.ToString();
                    }

                    table.Rows.Add(newRow);
                }
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch { }

            return table;
        }

        /// <summary>
        /// Gets the <see cref="PropertyInfo"/> for the properties.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="propertyNames">The property names.</param>
        /// <returns>PropertyInfo[].</returns>
        private static PropertyInfo[] GetProperties(Type type, params string[] propertyNames)
        {
            var infos = new List<PropertyInfo>(50);
            // Columns follow the declaration order from GetProperties, not the order of
            // propertyNames. Names that match no property are ignored.
            if (propertyNames != null && propertyNames.Length != 0)
            {
                if (HasGdmElement(type))
                {
                    // When any property carries GdmElementAttribute, only attributed Column
                    // properties that are neither Binary nor Base64 are eligible, even if they are
                    // named explicitly.
                    infos.AddRange(type.GetProperties().Where(p => p.IsDefined(typeof(GdmElementAttribute)))
                            .Select(info => new {info, atb = (GdmElementAttribute)info.GetCustomAttributes(typeof(GdmElementAttribute)).FirstOrDefault() })
                            .Where(c => c.atb.Column && (c.atb.Flags & (GdmElementFlags.Binary | GdmElementFlags.Base64)) == 0).Where(c => propertyNames.Any(sv => sv.Equals(c.info.Name, StringComparison.OrdinalIgnoreCase))).Select(c => c.info));
                }
                else
                {
                    infos.AddRange(type.GetProperties().Where(info => propertyNames.Any(sv => sv.Equals(info.Name, StringComparison.OrdinalIgnoreCase))));
                }
            }
            else if (HasGdmElement(type))
            {
                foreach (var info in type.GetProperties().Where(p => p.IsDefined(typeof(GdmElementAttribute))))
                {
                    var enabled = true;
                    // The EditorBrowsable Never exclusion applies only when no names are given.
                    if (info.IsDefined(typeof(EditorBrowsableAttribute)))
                        enabled = ((EditorBrowsableAttribute)info.GetCustomAttributes(typeof(EditorBrowsableAttribute)).First()).State != EditorBrowsableState.Never;

                    var atb = (GdmElementAttribute)info.GetCustomAttributes(typeof(GdmElementAttribute)).First();
                    if (enabled && atb.Column && (atb.Flags & (GdmElementFlags.Binary | GdmElementFlags.Base64)) == 0)
                        infos.Add(info);
                }
            }
            else
            {
                // Without names or attributes, every public instance property becomes a column.
                infos.AddRange(type.GetProperties());
            }

            return infos.ToArray();
        }

        /// <summary>
        /// Determines whether any property of the specified type has the <see cref="GdmElementAttribute" /> defined.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns><c>true</c> if [has gdm element]; otherwise, <c>false</c>.</returns>
        private static bool HasGdmElement(Type type)
        {
            return type.GetProperties().Any(info => info.IsDefined(typeof(GdmElementAttribute)));
        }

        /// <summary>
        /// Gets the value type of the property.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <returns>Type</returns>
        private static Type GetValueType(PropertyInfo info)
        {
            return !info.PropertyType.IsPrimitive && info.PropertyType != typeof(string)
                           ? typeof(object) : info.PropertyType;
        }

        /// <summary>
        /// Converts to <see cref="System.Data.DataTable" />.
        /// </summary>
        /// <param name="json">The json.</param>
        /// <param name="propertyNames">The property names.</param>
        /// <returns>DataTable.</returns>
        public static DataTable ConvertJsonToTable(string json, params string[] propertyNames)
        {
            var table = new DataTable();
            if (propertyNames != null && propertyNames.Length != 0)
            {
                foreach (var name in propertyNames)
                {
                    table.Columns.Add(name);
                }
            }

            // Anything other than a parseable JSON array yields the table, with only the requested
            // columns.
            if (!IsJsonArray(json) || !CanParseJsonArray(json))
                return table;

            var jArray = (JArray)ParseJsonArray(json);
            if (jArray.Count == 0) return table;

            // Without names, columns come from the first element's properties. Properties that
            // appear only in later elements are dropped, and the first element must be an object
            // or the cast throws.
            if (propertyNames == null || propertyNames.Length == 0)
                foreach (var crx in ((JObject)jArray[0]).Properties())
                {
                    table.Columns.Add(crx.Name);
                }

            // Array elements that are not objects are skipped.
            foreach (var row in jArray.Children<JObject>())
            {
                var crx = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    crx[column.ColumnName] = FormatJsonValue(row[column.ColumnName]);
                }

                table.Rows.Add(crx);
            }

            return table;
        }

        /// <summary>
        /// Formats<see cref="JToken"/> as <see cref="string"/>.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns></returns>
        private static string FormatJsonValue(JToken token)
        {
            if (token == null) return null;
            // Dates are rendered with DateTime.ToString in the current culture. Everything else
            // uses the token's JSON text.
            return token.Type == JTokenType.Date ? token.Value<DateTime>() + "" : token.ToString();
        }

        /// <summary>
        /// Gets the XML element name of a property.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>System.String.</returns>
        public static string GetXmlElementName(Type type, string propertyName)
        {
            // Blank names return an empty string, as do unknown properties and properties without
            // XmlElementAttribute. The property name is matched case-insensitively.
            if (string.IsNullOrEmpty(Strings.Trim(propertyName)))
                return string.Empty;

            var info = type.GetProperties().FirstOrDefault(p => string.Compare(p.Name, propertyName, StringComparison.OrdinalIgnoreCase) == 0);
            if (info != null && Attribute.IsDefined(info, typeof(XmlElementAttribute)))
                return ((XmlElementAttribute)Attribute.GetCustomAttribute(info, typeof(XmlElementAttribute))).ElementName;

            return string.Empty;
        }

        /// <summary>
        /// Gets the XML element name of a property.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>System.String.</returns>
        public static string GetXmlElementName(object obj, string propertyName)
        {
            return GetXmlElementName(obj.GetType(), propertyName);
        }

        /// <summary>
        /// Converts to XML.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        public static string ConvertToXml<T>(T value)
        {
            return ConvertToXml(value, typeof(T));
        }

        /// <summary>
        /// Converts to XML.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="type">The type.</param>
        /// <returns>System.String.</returns>
        public static string ConvertToXml(object value, Type type)
        {
            using (var memStream = new MemoryStream())
            {
                var objSer = new XmlSerializer(type);
                objSer.Serialize(memStream, value);
                // XmlSerializer writes UTF-8 with a byte-order mark, so the returned string can
                // begin with the U+FEFF character.
                return Encoding.UTF8.GetString(memStream.ToArray());
            }
        }

        /// <summary>
        /// Converts to XML.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="rootName">Name of the element.</param>
        /// <returns>System.String.</returns>
        public static string ConvertToXml<T>(T value, string rootName)
        {
            return ConvertToXml(value, typeof(T), rootName);
        }

        /// <summary>
        /// Converts to XML.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="type">The type.</param>
        /// <param name="rootName">Name of the element.</param>
        /// <returns>System.String.</returns>
        public static string ConvertToXml(object value, Type type, string rootName)
        {
            using (var memStream = new MemoryStream())
            {
                var attrs = new XmlAttributes();
                var attrOverrides = new XmlAttributeOverrides();
                // The override replaces the root element name of type for this serializer only.
                attrs.XmlRoot = new XmlRootAttribute(rootName);
                attrOverrides.Add(type, attrs);
                var objSer = GetXmlSerializer(type, Tuple.Create(rootName), attrOverrides);

                objSer.Serialize(memStream, value);
                return Encoding.UTF8.GetString(memStream.ToArray());
            }
        }

        /// <summary>
        /// Converts to XML.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="overrides">The overrides.</param>
        /// <returns>System.String.</returns>
        public static string ConvertToXml<T>(T value, XmlAttributeOverrides overrides)
        {
            return ConvertToXml(value, typeof(T), overrides);
        }

        /// <summary>
        /// Converts to XML.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="type">The type.</param>
        /// <param name="overrides">The overrides.</param>
        /// <returns>System.String.</returns>
        public static string ConvertToXml(object value, Type type, XmlAttributeOverrides overrides)
        {
            using (var memStream = new MemoryStream())
            {
                var objSer = GetXmlSerializer(type, overrides, overrides);
                objSer.Serialize(memStream, value);
                return Encoding.UTF8.GetString(memStream.ToArray());
            }
        }

        /// <summary>
        /// Converts from XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns><![CDATA[T]]></returns>
        public static T ConvertFromXml<T>(string xml)
        {
            return (T)ConvertFromXml(xml, typeof(T));
        }

        /// <summary>
        /// Converts from XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="type">The type.</param>
        /// <returns>System.Object.</returns>
        public static object ConvertFromXml(string xml, Type type)
        {
            // The text is re-encoded as UTF-8 before deserializing, so an encoding declared in the
            // XML header other than UTF-8 does not match the bytes.
            using (var mStream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                var objSer = new XmlSerializer(type);
                return objSer.Deserialize(mStream);
            }
        }

        /// <summary>
        /// Converts from XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="rootName">Name of the element.</param>
        /// <returns><![CDATA[T]]></returns>
        public static T ConvertFromXml<T>(string xml, string rootName)
        {
            return (T)ConvertFromXml(xml, typeof(T), rootName);
        }

        /// <summary>
        /// Converts from XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="type">The type.</param>
        /// <param name="rootName">Name of the element.</param>
        /// <returns>System.Object.</returns>
        public static object ConvertFromXml(string xml, Type type, string rootName)
        {
            using (var mStream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                var attrs = new XmlAttributes();
                var attrOverrides = new XmlAttributeOverrides();
                attrs.XmlRoot = new XmlRootAttribute(rootName);
                attrOverrides.Add(type, attrs);
                var objSer = GetXmlSerializer(type, Tuple.Create(rootName), attrOverrides);

                return objSer.Deserialize(mStream);
            }
        }

        /// <summary>
        /// Converts from XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="overrides">The overrides.</param>
        /// <returns><![CDATA[T]]></returns>
        public static T ConvertFromXml<T>(string xml, XmlAttributeOverrides overrides)
        {
            return (T)ConvertFromXml(xml, typeof(T), overrides);
        }

        /// <summary>
        /// Converts from XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="type">The type.</param>
        /// <param name="overrides">The overrides.</param>
        /// <returns>System.Object.</returns>
        public static object ConvertFromXml(string xml, Type type, XmlAttributeOverrides overrides)
        {
            using (var mStream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                var objSer = GetXmlSerializer(type, overrides, overrides);
                return objSer.Deserialize(mStream);
            }
        }

        /// <summary>
        /// The XML serializers created with overrides, reused per type and key.
        /// </summary>
        private static readonly Dictionary<Tuple<Type, object>, XmlSerializer> _XmlSerializers = new Dictionary<Tuple<Type, object>, XmlSerializer>();

        /// <summary>
        /// Gets a reusable XML serializer for the type and key.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="key">The key identifying the overrides.</param>
        /// <param name="overrides">The overrides.</param>
        /// <returns>XmlSerializer.</returns>
        private static XmlSerializer GetXmlSerializer(Type type, object key, XmlAttributeOverrides overrides)
        {
            var cacheKey = Tuple.Create(type, key);
            lock (_XmlSerializers)
            {
                XmlSerializer ser;
                if (!_XmlSerializers.TryGetValue(cacheKey, out ser))
                {
                    ser = new XmlSerializer(type, overrides);
                    _XmlSerializers.Add(cacheKey, ser);
                }

                return ser;
            }
        }

        /// <summary>
        /// Converts to json.
        /// </summary>
        /// <typeparam name="T">
        /// The type.
        /// </typeparam>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The json.
        /// </returns>
        public static string ConvertToJson<T>(T value)
        {
            return ConvertToJson(value, typeof(T), JsonFormat.None);
        }

        /// <summary>
        /// Converts to json.
        /// </summary>
        /// <typeparam name="T">
        /// The type.
        /// </typeparam>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <returns>
        /// The json.
        /// </returns>
        public static string ConvertToJson<T>(T value, JsonFormat format)
        {
            return ConvertToJson(value, typeof(T), format);
        }

        /// <summary>
        /// Converts to json.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <returns>
        /// The json.
        /// </returns>
        public static string ConvertToJson(object value, Type type)
        {
            return ConvertToJson(value, type, JsonFormat.None);
        }

        /// <summary>
        /// Converts to json.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <returns>
        /// The json.
        /// </returns>
        public static string ConvertToJson(object value, Type type, JsonFormat format)
        {
            // The shared settings apply here, so null properties are omitted and dates are written
            // in ISO form.
            return JsonConvert.SerializeObject(value, type, (Formatting)format, _JsonSettings);
        }

        /// <summary>
        /// Converts from json.
        /// </summary>
        /// <typeparam name="T">
        /// The type.
        /// </typeparam>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <returns>
        /// The object.
        /// </returns>
        public static T ConvertFromJson<T>(string json)
        {
            return (T)ConvertFromJson(json, typeof(T));
        }

        /// <summary>
        /// Converts from json.
        /// </summary>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <returns>
        /// The object.
        /// </returns>
        public static object ConvertFromJson(string json, Type type)
        {
            // The Java class prefix is stripped first, then Java-style dates are rewritten, so
            // that Json.NET sees plain JSON.
            return JsonConvert.DeserializeObject(ParseJsonJavaDate(StripJsonClassName(json)), type, _JsonSettings);
        }

        /// <summary>
        /// Parses json.
        /// </summary>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <returns>
        /// The json object.
        /// </returns>
        public static object ParseJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return new JObject();

            try
            {
                // A failed array parse falls through to the object attempt. Blank or unparseable
                // input yields an empty JObject, never null.
                if (IsJsonArray(json))
                    return JArray.Parse(ParseJsonJavaDate(StripJsonClassName(json)));
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch { }
            try
            {
                return JObject.Parse(ParseJsonJavaDate(StripJsonClassName(json)));
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch { return new JObject(); }
        }

        /// <summary>
        /// Parses json object.
        /// </summary>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <returns>
        /// The json object.
        /// </returns>
        public static object ParseJsonObject(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return new JObject();

            try
            {
                // Blank or unparseable text yields an empty JObject.
                return JObject.Parse(ParseJsonJavaDate(StripJsonClassName(json)));
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch { return new JObject(); }
        }

        /// <summary>
        /// Parses json array.
        /// </summary>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <returns>
        /// The json array.
        /// </returns>
        public static object ParseJsonArray(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return new JArray();

            try
            {
                // Blank or unparseable text yields an empty JArray.
                return JArray.Parse(ParseJsonJavaDate(StripJsonClassName(json)));
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch { return new JArray(); }
        }

        /// <summary>
        /// Creates a new json object.
        /// </summary>
        /// <returns>
        /// The json object.
        /// </returns>
        public static object NewJsonObject()
        {
            return new JObject();
        }

        /// <summary>
        /// Creates a new json object.
        /// </summary>
        /// <param name="content">
        /// The content.
        /// </param>
        /// <returns>
        /// The json object.
        /// </returns>
        public static object NewJsonObject(object content)
        {
            return new JObject(content);
        }

        /// <summary>
        /// Creates a new json object.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The json object.
        /// </returns>
        public static object NewJsonObject(string name, object value)
        {
            return NewJsonObject(new[] { new KeyValuePair<string, object>(name, value) });
        }

        /// <summary>
        /// Creates a new json object.
        /// </summary>
        /// <param name="properties">
        /// The properties.
        /// </param>
        /// <returns>
        /// The json object.
        /// </returns>
        public static object NewJsonObject(IEnumerable<KeyValuePair<string, object>> properties)
        {
            var ret = new JObject();
            foreach (var kvp in properties)
                ret[kvp.Key] = new JValue(kvp.Value);

            return ret;
        }

        /// <summary>
        /// Creates a new json array.
        /// </summary>
        /// <returns>
        /// The json array.
        /// </returns>
        public static object NewJsonArray()
        {
            return new JArray();
        }

        /// <summary>
        /// Creates a new json array.
        /// </summary>
        /// <param name="content">
        /// The content.
        /// </param>
        /// <returns>
        /// The json array.
        /// </returns>
        public static object NewJsonArray(object content)
        {
            return new JArray(content);
        }

        /// <summary>
        /// Creates a new json array.
        /// </summary>
        /// <param name="values">
        /// The json values array.
        /// </param>
        /// <returns>
        /// The json array.
        /// </returns>
        public static object NewJsonArray(IEnumerable<string> values)
        {
            var ret = new JArray();
            // CanParseJson parses the raw text, so a string carrying a class prefix is skipped
            // even though ParseJsonObject would strip it.
            foreach (var json in values.Where(json => CanParseJson(json) && IsJsonObject(json)))
            {
                ret.Add(ParseJsonObject(json));
            }

            return ret;
        }

        /// <summary>
        /// Creates a new json array.
        /// </summary>
        /// <param name="items">
        /// The json values array.
        /// </param>
        /// <returns>
        /// The json array.
        /// </returns>
        public static object NewJsonArray(IEnumerable<object> items)
        {
            var ret = new JArray();
            foreach (var value in items)
                ret.Add(value);

            return ret;
        }

        /// <summary>
        /// Creates a new json value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The json value.
        /// </returns>
        public static object NewJsonValue(object value)
        {
            return new JValue(value);
        }

        /// <summary>
        /// Gets or adds the array to a json object.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <returns>
        /// The array.
        /// </returns>
        public static object GetOrAddJsonArray(dynamic obj, string name)
        {
            dynamic val;
            if (obj == null || string.IsNullOrWhiteSpace(name)) return null;
            // An existing value is returned as it is, even when it is not an array.
            if ((val = obj[name]) != null) return val;

            val = new JArray();
            obj[name] = val;
            return val;
        }

        /// <summary>
        /// Determines whether the object is a json object.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The json state.
        /// </returns>
        public static bool IsJsonObject(object obj)
        {
            return obj != null && obj is JObject;
        }

        /// <summary>
        /// Determines whether the object is a json array.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The json state.
        /// </returns>
        public static bool IsJsonArray(object obj)
        {
            return obj != null && obj is JArray;
        }

        /// <summary>
        /// Determines whether the specified JSON is a object.
        /// </summary>
        /// <param name="json">The JSON.</param>
        /// <returns>
        /// The json state.
        /// </returns>
        public static bool IsJsonObject(string json)
        {
            json = StripJsonClassName(json);
            // Only the first character is tested, so leading whitespace makes this false. Null
            // gives false.
            return json?.StartsWith('{') ?? false;
        }

        /// <summary>
        /// Determines whether the specified JSON is an array.
        /// </summary>
        /// <param name="json">The JSON.</param>
        /// <returns>
        /// The json state.
        /// </returns>
        public static bool IsJsonArray(string json)
        {
            json = StripJsonClassName(json);
            return json?.StartsWith('[') ?? false;
        }

        /// <summary>
        /// Strips the name of the json class.
        /// </summary>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <returns>
        /// The json.
        /// </returns>
        public static string StripJsonClassName(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return json;
            try
            {
                // Any regex failure is swallowed, and the input is returned unchanged.
                var m = RegexJsonJavaClass.Match(json);
                if (m.Success)
                    return Strings.Mid(json, m.Value.Length, json.Length - m.Value.Length);
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch { }

            return json;
        }

        /// <summary>
        /// Parses the json class name.
        /// </summary>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <returns>
        /// The json class name.
        /// </returns>
        public static string ParseJsonClassName(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            try
            {
                var m = RegexJsonJavaClass.Match(json);
                // Drops the first 2 and the last 3 characters of the match, then the package: the
                // callers look classes up by their simple name. A match shorter than 5 characters
                // throws here, the catch swallows it, and null is returned.
                if (m.Success) { var name = m.Value.Substring(2, m.Value.Length - 5); return name.Substring(name.LastIndexOf('.') + 1); }
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch { }

            return null;
        }

        /// <summary>
        /// Parses the java date.
        /// </summary>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <returns>
        /// The json.
        /// </returns>
        private static string ParseJsonJavaDate(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return json;
            try
            {
                json = RegexJsonJavaDate.Replace(json,
                    m =>
                    {
                        // YYYY-MM-DDTHH:mm:ssZ
                        var date = m.Groups["Date"].Value + "T" + m.Groups["Time"].Value + m.Groups["TimeZone"].Value;
                        // The shared settings use IsoDateFormat, so the else branch applies. This
                        // branch instead writes milliseconds since 1970-01-01, and unparseable
                        // dates fall back to the span of DateTime.MinValue.
                        if (_JsonSettings.DateFormatHandling == DateFormatHandling.MicrosoftDateFormat)
                        {
                            var epochDate = new DateTime(1970, 1, 1);
                            var span = new TimeSpan(DateTime.MinValue.ToUniversalTime().Ticks - epochDate.Ticks);
                            try
                            {
                                var value = DateTime.Parse(date).ToUniversalTime();
                                span = new TimeSpan(value.Ticks - epochDate.Ticks);
                            }
                            // ReSharper disable once EmptyGeneralCatchClause
                            catch { }

                            date =
                                string.Format("\"\\/Date({0})\\/\"", span.TotalMilliseconds);
                        }
                        else
                        {
                            date =
                                $"\"{date}\"";
                        }

                        return date;
                    });
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch { }

            return json;
        }

        /// <summary>
        /// Determines whether the json string can be parsed into a json object.
        /// </summary>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <returns>
        /// The state.
        /// </returns>
        public static bool CanParseJson(string json)
        {
            try
            {
                // The raw text is parsed without stripping a class prefix. JObject.Parse rejects
                // arrays, so this is false for them.
                return JObject.Parse(json) != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether the json string can be parsed into a json array.
        /// </summary>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <returns>
        /// The state.
        /// </returns>
        public static bool CanParseJsonArray(string json)
        {
            try
            {
                return JArray.Parse(json) != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Formats the json.
        /// </summary>
        /// <param name="json">
        /// The json.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <returns>
        /// The string.
        /// </returns>
        public static string FormatJson(string json, JsonFormat format = JsonFormat.Indented)
        {
            if (string.IsNullOrWhiteSpace(json)) return json;
            try
            {
                // Only objects are reformatted. Arrays and invalid JSON are returned unchanged.
                return JObject.Parse(StripJsonClassName(json)).ToString((Formatting)format);
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch { }

            return json;
        }

        /// <summary>
        /// The JSON settings
        /// </summary>
        private static readonly JsonSerializerSettings _JsonSettings = new JsonSerializerSettings
                                                                       {
                                                                           DateFormatHandling = DateFormatHandling.IsoDateFormat,
                                                                           DateTimeZoneHandling = DateTimeZoneHandling.Local,
                                                                           NullValueHandling = NullValueHandling.Ignore,
                                                                           Culture = CoreGlobals.DefaultCulture
                                                                       };

        /// <summary>
        /// Gets the regular expression for json java class.
        /// </summary>
        /// <value>
        /// The regular expression.
        /// </value>
        private static Regex RegexJsonJavaClass
        {
            // Built lazily on first use and reused after that. It has no IgnoreCase option.
            get { return _RegexJsonJavaClass ?? (_RegexJsonJavaClass = new Regex(ResModule.LoadResString("REGEX_JSONJAVACLASS"))); }
        }
        /// <summary>
        /// The regular expression json java class
        /// </summary>
        private static Regex _RegexJsonJavaClass;

        // YYYY-MM-DDTHH:mm:ss.sssZ or YYYY-MM-DDTHH:mm:ss.sss+01:00
        /// <summary>
        /// Gets the regular expression for json java date.
        /// </summary>
        /// <value>
        /// The regular expression.
        /// </value>
        private static Regex RegexJsonJavaDate
        {
            get { return _RegexJsonJavaDate ?? (_RegexJsonJavaDate = new Regex(ResModule.LoadResString("REGEX_JSONJAVADATE"))); }
        }
        /// <summary>
        /// The regular expression json java date
        /// </summary>
        private static Regex _RegexJsonJavaDate;
        #endregion JSON conversions
    }
}
