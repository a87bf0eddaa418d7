using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using Newtonsoft.Json;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Global Data Manager Universal Resource Indentity
    /// </summary>
    /// <remarks>
    /// Implements <see cref="IReplicable"/>, <see cref="IIdentifier"/>, <see cref="IId"/>, <see cref="IReadOnlyId"/>, <see cref="IUri"/>, and <see cref="IReadOnlyUri"/>
    /// </remarks>
    [Serializable]
    [ComVisible(false)]
    [DataContract]
    public abstract class UriBase : IReplicable, IIdentifier, IId, IReadOnlyId, IUri, IReadOnlyUri
    {
        #region [ Constants and Fields ]

        /// <summary>
        /// Separators of the text form: '/' splits fragments, '&amp;' splits parameters, '?' splits
        /// the path part from the parameter part, and '=' splits a key from its value.
        /// </summary>
        public const char FRAGMENT_DELIMITER = '/';
        public const char PARAMETER_DELIMITER = '&';
        public const char PORT_SEPARATOR = ':';
        public const char IPADDRESS_SEPARATOR = '.';
        public const char COMPONENT_SEPARATOR = '?';
        public const char PARAMVALUE_SEPARATOR = '=';

        public const string PREFIX_DELIMITER = "://";
        public const string URI_SCHEME = "uri";
        public const string HTTP_SCHEME = "http";
        public const string HTTPS_SCHEME = "https";
        public const string WS_SCHEME = "ws";
        public const string WSS_SCHEME = "wss";
        public const string HTTP_PREFIX = HTTP_SCHEME + PREFIX_DELIMITER;
        public const string HTTPS_PREFIX = HTTPS_SCHEME + PREFIX_DELIMITER;
        public const string WS_PREFIX = WS_SCHEME + PREFIX_DELIMITER;
        public const string WSS_PREFIX = WSS_SCHEME + PREFIX_DELIMITER;

        /// <summary>
        /// Scheme plus "://", written only through the Prefix property, which normalizes it. GetUri
        /// starts every result with it, and SetUri never changes it, whatever scheme the incoming
        /// text carries.
        /// </summary>
        private string _Prefix;

        /// <summary>
        /// One slot per fragment, allocated in SetUriFormat with the same length as _Defaults.
        /// Validate and Reset index both arrays with the same loop bound, so the two lengths must
        /// stay equal; nothing else resizes this array.
        /// </summary>
        private string[] _Fragments;

        /// <summary>
        /// Per-slot fill values copied in by Reset and Validate. A null entry leaves its slot null
        /// after Validate, which then makes IsValid false.
        /// </summary>
        private string[] _Defaults;

        /// <summary>
        /// Caller-owned payload that is not part of the text form: GetUri, SetUri, the Uri property
        /// and the From* methods neither read nor change it.
        /// </summary>
        private object _Tag;

        /// <summary>
        /// Null until the first write through Parameters. Reset sets it back to null, and readers
        /// such as HasParameters, GetParameter and GetParameterKeys treat null as having no
        /// parameters, without creating the dictionary.
        /// </summary>
        private ConcurrentDictionary<string, string> _Parameters;

        /// <summary>
        /// Bit set made of the URI_* constants below. Only SetUriFormat and the IsReadOnly setter
        /// write it.
        /// </summary>
        private int _Flags;

        /// <summary>
        /// Both regexes are built on first use from resource strings by the UrisParser and
        /// ParamParser properties, and are then shared by every instance, because the fields are
        /// static.
        /// </summary>
        private static Regex _UrisParser;

        private static Regex _ParamParser;

        /// <summary>
        /// Flag bits for _Flags. ISREADONLY makes every mutator return early. LFISPATH appends
        /// surplus fragments to the last slot in SetUri, and SKIPMISSING drops empty fragments in
        /// GetUri. ESCAPEFRAGMENTS and ESCAPEPARAMETERS escape on write and unescape on read, and
        /// SORTEDPARAMETERS orders keys in GetParameters. URI_ESCAPEALL is 8 | 16 = 24.
        /// </summary>
        protected internal const int URI_NONE = 0;
        protected internal const int URI_ISREADONLY = 1;
        protected internal const int URI_LFISPATH = 2;
        protected internal const int URI_SKIPMISSING = 4;
        protected internal const int URI_ESCAPEFRAGMENTS = 8;
        protected internal const int URI_ESCAPEPARAMETERS = 16;
        protected internal const int URI_SORTEDPARAMETERS = 32;
        protected internal const int URI_ESCAPEALL = URI_ESCAPEFRAGMENTS | URI_ESCAPEPARAMETERS;


        #endregion

        #region [ Class Methods ]

        /// <summary>
        /// Removes the specified Uri from the specified List.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="uri"></param>
        /// <param name="ignoreParameters"></param>
        public static void Remove(IList<string> uris, string uri, params string[] ignoreParameters)
        {
            // IndexOf normalizes both sides the same way. The removed entry is therefore the first
            // one equal to uri once the ignored parameters are taken out and case is ignored, and
            // with no match the list is left as it is.
            var i = IndexOf(uris, uri, ignoreParameters);

            if (i > -1)
            {
                uris.RemoveAt(i);
            }
        }

        /// <summary>
        /// Determines whether the specified Uri appears in the collection.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="uri"></param>
        /// <param name="ignoreParameters"></param>
        /// <returns></returns>
        public static bool Contains(IEnumerable<string> uris, string uri, params string[] ignoreParameters)
        {
            // Shares the matching rule of IndexOf: ignored parameter keys removed on both sides,
            // then an ordinal case-insensitive comparison of the whole remaining text.
            return IndexOf(uris, uri, ignoreParameters) > -1;
        }

        /// <summary>
        /// Determines index of the Uri within the collection.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="uri"></param>
        /// <param name="ignoreParameters"></param>
        /// <returns></returns>
        public static int IndexOf(IEnumerable<string> uris, string uri, params string[] ignoreParameters)
        {
            uri = RemoveParameters(uri, ignoreParameters);

            // The predicate form of IndexOf used here is an extension on the sequence. Callers
            // treat any negative result as not found.
            return uris.IndexOf(p => string.Compare(RemoveParameters(p, ignoreParameters), uri, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Finds the Uri within the collection or returns null.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <param name="uri"></param>
        /// <param name="ignoreParameters"></param>
        /// <returns></returns>
        public static T Find<T>(IEnumerable<T> items, string uri, params string[] ignoreParameters) where T : IReadOnlyUri
        {
            // Candidates are compared through their Uri property after the same parameter removal.
            // For items that are UriBase instances, reading Uri runs their GetUri and so their
            // Validate.
            uri = RemoveParameters(uri, ignoreParameters);

            // Returns default(T) when nothing matches, which is null for reference types;
            // Contains<T> relies on that.
            return items.FirstOrDefault(p => string.Compare(RemoveParameters(p.Uri, ignoreParameters), uri, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Determines whether the specified Uri appears in the collection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <param name="uri"></param>
        /// <param name="ignoreParameters"></param>
        /// <returns></returns>
        public static bool Contains<T>(IEnumerable<T> items, string uri, params string[] ignoreParameters) where T : IReadOnlyUri
        {
            return Find(items, uri, ignoreParameters) != null;
        }

        public static IEnumerable<string> GetUris(IEnumerable<IReadOnlyUri> items)
        {
            // Keeps only items whose Uri text has a scheme of two or more characters, in input
            // order, without removing duplicates.
            return items.Select(p => p.Uri).Where(IsUri);
        }

        public static string GetUri(string uri)
        {
            if (IsUri(uri))
            {
                return StripUri(uri);
            }

            return null;
        }

        /// <summary>
        /// Yields a set of validate Uris.
        /// </summary>
        /// <param name="uris"></param>
        /// <returns></returns>
        /// <remarks>URIs will be free of wild-card expressions.</remarks>
        public static IEnumerable<string> ValidateUris(IEnumerable<string> uris)
        {
            // The input is materialized once, because the whole list is searched for the scheme
            // wildcard on every step.
            var lst = uris.AsArray();
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var uri in lst.Where(IsUri))
            {
                var empty = GetEmptyUri(uri) + "*";

                // The Contains extension with a true flag looks the wildcard up in the full input.
                // Adding it to the case-insensitive HashSet makes each wildcard come out at most
                // once.
                if (lst.Contains(empty, true) &&
                    hs.Add(empty))
                {
                    yield return empty;
                }

                // An item is yielded only if its scheme's wildcard has not been yielded and the
                // same text, ignoring case, has not been yielded before.
                if (!hs.Contains(empty) &&
                    hs.Add(uri))
                {
                    yield return uri;
                }
            }
        }

        /// <summary>
        /// Yields a set of Uris read from a List.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetUris(IEnumerable<string> uris, Func<string, bool> predicate)
        {
            // Duplicates that differ only in case are dropped, on every enumeration of the result.
            return uris.Where(predicate).Distinct(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Yields a set of Uris read from a List.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetUris(IEnumerable<string> uris, Func<string, bool>[] predicate)
        {
            // An item passes when any predicate accepts it. An empty predicate array passes
            // nothing, and later duplicates that differ only in case are dropped in favour of the
            // first.
            return uris.Where(uri => predicate.Any(fn => fn(uri))).Distinct(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines whether all of the Uris satisfy a condition.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool AreUris(IEnumerable<string> uris, Func<string, bool> predicate)
        {
            // Wraps the single predicate in an array, so the empty-input rule of the array
            // overload applies here too.
            return AreUris(uris, new Func<string, bool>[] { predicate });
        }

        /// <summary>
        /// Determines whether all of the Uris satisfy a condition.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool AreUris(IEnumerable<string> uris, Func<string, bool>[] predicate)
        {
            // Counts matches and items in a single pass, so the input sequence is enumerated only
            // once.
            Int32 cntr = 0;
            int total = 0;

            foreach (var uri in uris)
            {
                // Each item is tried against the predicates in order until one accepts it.
                if (predicate.Any(fn => fn(uri))) cntr++;

                total++;
            }

            // Unlike Enumerable.All, an empty input gives false, so a set is only called Uris if
            // it has at least one member and every member matches.
            return total > 0 && cntr == total;
        }

        /// <summary>
        /// Determines whether any of the Uris within the collection match a condition.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool ContainsUris(IEnumerable<string> uris, Func<string, bool> predicate)
        {
            return ContainsUris(uris, new Func<string, bool>[] { predicate });
        }

        /// <summary>
        /// Determines whether any of the Uris within the collection match a condition.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool ContainsUris(IEnumerable<string> uris, Func<string, bool>[] predicate)
        {
            // Stops at the first item accepted by any predicate. Empty input or an empty predicate
            // array gives false.
            return uris.Any(uri => predicate.Any(fn => fn(uri)));
        }

        /// <summary>
        /// Determines whether a text value matches a Uri predicate.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool IsUri(string uri, Func<string, bool> predicate)
        {
            return predicate(uri);
        }

        /// <summary>
        /// Determines whether a text value matches a Uri predicate.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool IsUri(string uri, Func<string, bool>[] predicate)
        {
            // An empty predicate array gives false.
            return predicate.Any(fn => fn(uri));
        }

        /// <summary>
        /// Determines whether a Uri is a wild-card expession.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static bool IsWildUri(string uri)
        {
            return uri != null && uri.EndsWith(PREFIX_DELIMITER + "*", StringComparison.Ordinal);
        }

        /// <summary>
        /// Determines whether the Uri's fragments have been resolved.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static bool IsEmptyUri(string uri)
        {
            return uri != null && uri.EndsWith(PREFIX_DELIMITER, StringComparison.Ordinal);
        }

        /// <summary>
        /// Determines whether a text value is a Uri.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static bool IsUri(string uri)
        {
            return uri != null && uri.IndexOf(PREFIX_DELIMITER, StringComparison.Ordinal) > 1;
        }

        /// <summary>
        /// Determines whether a text value is a Uri that begins with a specified schema and/or prefix.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static bool IsUri(string uri, string prefix)
        {
            // A null prefix falls back to the scheme-only test above.
            if (prefix == null) return IsUri(uri);

            return uri != null && uri.StartsWith(GetEmptyUri(prefix), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines whether two Uris are exactly equal.
        /// </summary>
        /// <param name="uriA"></param>
        /// <param name="uriB"></param>
        /// <returns></returns>
        public static bool IsIdentical(string uriA, string uriB)
        {
            return IsIdentical(uriA, uriB, UriCompareOption.None);
        }

        /// <summary>
        /// Determines whether two Uris are exactly equal using ignoreCase for comparison.
        /// </summary>
        /// <param name="uriA"></param>
        /// <param name="uriB"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public static bool IsIdentical(string uriA, string uriB, bool ignoreCase)
        {
            return IsIdentical(uriA, uriB, ignoreCase ? UriCompareOption.IgnoreCase : UriCompareOption.None);
        }

        /// <summary>
        /// Determines whether two Uris are exactly equal using ignoreCase and options for comparison.
        /// </summary>
        /// <param name="uriA"></param>
        /// <param name="uriB"></param>
        /// <param name="ignoreCase"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public static bool IsIdentical(string uriA, string uriB, bool ignoreCase, UriCompareOption options)
        {
            // The boolean overrides whatever IgnoreCase bit the options carry: true sets it and
            // false clears it on the local copy before delegating.
            return IsIdentical(uriA, uriB, ignoreCase ? options |= UriCompareOption.IgnoreCase : options &= ~UriCompareOption.IgnoreCase);
        }

        /// <summary>
        /// Determines whether two Uris are exactly equal using options for comparison.
        /// </summary>
        /// <param name="uriA"></param>
        /// <param name="uriB"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public static bool IsIdentical(string uriA, string uriB, UriCompareOption options)
        {
            if (options.HasFlag(UriCompareOption.Automatic))
            {
                // check for an exact match using ignoreCase
                if (string.Compare(uriA, uriB, options.HasFlag(UriCompareOption.IgnoreCase)) == 0)
                {
                    return true;
                }

                // if not check for match skipping parameters using ignoreCase
                return string.Compare(StripUri(uriA), StripUri(uriB), options.HasFlag(UriCompareOption.IgnoreCase)) == 0;
            }

            // The option bits are tested in this order, so when several are set, Automatic wins
            // over IgnoreParameters and IgnoreParameters wins over IgnoreFragments.
            if (options.HasFlag(UriCompareOption.IgnoreParameters))
            {
                return string.Compare(StripUri(uriA), StripUri(uriB), options.HasFlag(UriCompareOption.IgnoreCase)) == 0;
            }

            if (options.HasFlag(UriCompareOption.IgnoreFragments))
            {
                return string.Compare(StripParameters(uriA), StripParameters(uriB), options.HasFlag(UriCompareOption.IgnoreCase)) == 0;
            }

            // With no option bits, the whole texts are compared, case-sensitively unless
            // IgnoreCase is set.
            return string.Compare(uriA, uriB, options.HasFlag(UriCompareOption.IgnoreCase)) == 0;
        }

        /// <summary>
        /// Compares this instance to a specified Uri and indicates whether this instance precedes, follows, or appears in the same position in the sort order as the specified Uri.
        /// </summary>
        /// <param name="uriA"></param>
        /// <param name="uriB"></param>
        /// <returns></returns>
        public static int Compare(string uriA, string uriB)
        {
            return Compare(uriA, uriB, UriCompareOption.None);
        }

        /// <summary>
        /// Compares this instance to a specified Uri with a flag indicating if case should be respected.
        /// </summary>
        /// <param name="uriA"></param>
        /// <param name="uriB"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public static int Compare(string uriA, string uriB, bool ignoreCase)
        {
            return Compare(uriA, uriB, ignoreCase ? UriCompareOption.IgnoreCase : UriCompareOption.None);
        }

        /// <summary>
        /// Compares this instance to a specified Uri and options.
        /// </summary>
        /// <param name="uriA"></param>
        /// <param name="uriB"></param>
        /// <param name="ignoreCase"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public static int Compare(string uriA, string uriB, bool ignoreCase, UriCompareOption options)
        {
            return Compare(uriA, uriB, ignoreCase ? options |= UriCompareOption.IgnoreCase : options &= ~UriCompareOption.IgnoreCase);
        }

        /// <summary>
        /// Compares this instance to a specified Uri using options.
        /// </summary>
        /// <param name="uriA"></param>
        /// <param name="uriB"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public static int Compare(string uriA, string uriB, UriCompareOption options)
        {
            // Same precedence as IsIdentical, except that Automatic has no branch here. The sign
            // of string.Compare on the chosen parts is returned, negative when uriA sorts first.
            if (options.HasFlag(UriCompareOption.IgnoreParameters))
            {
                return string.Compare(StripUri(uriA), StripUri(uriB), options.HasFlag(UriCompareOption.IgnoreCase));
            }

            if (options.HasFlag(UriCompareOption.IgnoreFragments))
            {
                return string.Compare(StripParameters(uriA), StripParameters(uriB), options.HasFlag(UriCompareOption.IgnoreCase));
            }

            return string.Compare(uriA, uriB, options.HasFlag(UriCompareOption.IgnoreCase));
        }

        /// <summary>
        /// Yields a set of Uris without any parameters.
        /// </summary>
        /// <param name="uris"></param>
        /// <returns></returns>
        public static IEnumerable<string> ClearParameters(IEnumerable<string> uris)
        {
            // Lazy: each text is processed only as the result is enumerated.
            return uris.Select(ClearParameters);
        }

        /// <summary>
        /// Yields a Uri without any parameters.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string ClearParameters(string uri)
        {
            // Blank text is returned as it is. Otherwise only the path part is kept, so text
            // holding only parameters, such as "x=1&y=2", becomes an empty string.
            return string.IsNullOrWhiteSpace(uri) ? uri : StripUri(uri);
        }

        /// <summary>
        /// Yields a set of Uris with the desired parameter, or removes empty parameters.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static IEnumerable<string> SetParameters(IEnumerable<string> uris, string parameters)
        {
            return uris.Select(sv => SetParameters(sv, parameters));
        }

        /// <summary>
        /// Yields a Uri with the desired parameter, or removes empty parameters.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string SetParameters(string uri, string parameters)
        {
            // The parameter text is first parsed with the private GetParameters, which drops empty
            // values. Only keys with non-empty values in it therefore take part in the merge.
            return SetParameters(uri, GetParameters(parameters));
        }

        /// <summary>
        /// Yields a Uri with the desired parameter, or removes empty parameters.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string SetParameters(string uri, IDictionary<string, string> parameters)
        {
            // Blank text, or a null or empty dictionary, returns the input unchanged, with its
            // parameters exactly as written.
            if (string.IsNullOrWhiteSpace(uri)) return uri;
            if (parameters == null || parameters.Count == 0) return uri;

            // Existing parameters are parsed into a case-insensitive dictionary that already lacks
            // empty values. The path part is kept separately and rebuilt at the end.
            var ps = GetParameters(uri);
            var sv = StripUri(uri);

            foreach (var p in parameters)
            {
                if (!string.IsNullOrEmpty(p.Value))
                {
                    if (ps.ContainsKey(p.Key))
                    {
                        ps[p.Key] = p.Value;
                    }
                    else
                    {
                        ps.Add(p.Key, p.Value);
                    }
                }
                else if (ps.ContainsKey(p.Key))
                {
                    ps.Remove(p.Key);
                }
            }

            // When every parameter has been removed, the '?' is left out as well and only the path
            // part is returned.
            return ps.Count > 0 ? sv + COMPONENT_SEPARATOR + GetParameters(ps) : sv;
        }

        /// <summary>
        /// Yields a Uri with a parameter of a specified type.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string SetParameterAsInteger(string uri, string key, int value)
        {
            // Values are formatted with CoreGlobals.DefaultCulture, as in the other typed setters,
            // and the GetParameterAs* readers parse them back through CoreGlobals.
            return SetParameter(uri, key, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Yields a Uri with a parameter of a specified type.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string SetParameterAsBoolean(string uri, string key, bool value)
        {
            return SetParameter(uri, key, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Yields a Uri with a parameter of a specified type.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string SetParameterAsDouble(string uri, string key, double value)
        {
            return SetParameter(uri, key, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Yields a Uri with a parameter of a specified type.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string SetParameterAsDateTime(string uri, string key, DateTime value)
        {
            return SetParameter(uri, key, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Yields a Uri with a parameter of a specified type.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string SetParameter(string uri, string key, string value)
        {
            // A null or empty value turns this into a removal of the key, which RemoveParameter
            // relies on.
            return SetParameters(uri, new Dictionary<string, string>() { { key, value } });
        }

        /// <summary>
        /// Yields a set of Uris with the desired keys set to the specified values.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="keys"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string SetParameters(string uri, IEnumerable<string> keys, IEnumerable<object> values)
        {
            // Keys and values pair up by position. A missing or null value becomes an empty string
            // and so removes that key: keys [a,b,c] with values [1,null] set a=1 and remove b and
            // c.
            var ks = keys.AsArray();
            var vs = values.AsArray();

            // Case-insensitive, matching how SetParameters looks keys up in the parsed text.
            var dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            for (var i = 0; i < ks.Length; i++)
            {
                // Dictionary.Add throws ArgumentException when two keys are equal ignoring case,
                // so the keys must be distinct in that sense.
                dic.Add(ks[i], i < vs.Length && vs[i] != null ? vs[i].ToString() : string.Empty);
            }

            return SetParameters(uri, dic);
        }

        /// <summary>
        /// Yields a set of Uris with the desired keys set to the specified values.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="keys"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static IEnumerable<string> SetParameters(IEnumerable<string> uris, IEnumerable<string> keys, IEnumerable<object> values)
        {
            // Because this is an iterator, the null checks and the reading of keys and values
            // happen on first enumeration. Null keys or values give an empty result rather than an
            // exception.
            if (keys == null || values == null) yield break;

            // Materialized once and reused for every text in the loop below.
            var ks = keys.AsArray();
            var vs = values.AsArray();

            foreach (var uri in uris)
            {
                yield return SetParameters(uri, ks, vs);
            }
        }

        /// <summary>
        /// Yields a Uri with the desired parameter removed.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string RemoveParameter(string uri, string key)
        {
            // Goes through the null-value removal path of SetParameters.
            return SetParameter(uri, key, null);
        }

        /// <summary>
        /// Yields a set of Uris with the desired parameter removed.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static IEnumerable<string> RemoveParameter(IEnumerable<string> uris, string key)
        {
            return SetParameter(uris, key, null);
        }

        /// <summary>
        /// Yields a set of Uris with the desired parameter set to the value.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static IEnumerable<string> SetParameter(IEnumerable<string> uris, string key, string value)
        {
            return uris.Select(sv => SetParameter(sv, key, value));
        }

        /// <summary>
        /// Yields a Uri with the specified parameters removed.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public static string RemoveParameters(string uri, IEnumerable<string> keys)
        {
            // With no keys, the text is returned exactly as given, even though a rebuild would
            // drop any empty-valued parameters it holds.
            string[] ks = keys.AsArray();

            if (ks.Length == 0)
            {
                return uri;
            }

            // Keys are removed ignoring case, and keys that are not present are simply skipped by
            // Dictionary.Remove.
            var ps = GetParameters(uri);
            foreach (var s in ks)
            {
                ps.Remove(s);
            }

            return SetParameters(ClearParameters(uri), ps);
        }

        /// <summary>
        /// Yields a set of Uris with the desired parameters removed.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public static IEnumerable<string> RemoveParameters(IEnumerable<string> uris, IEnumerable<string> keys)
        {
            // Because this is an iterator, the keys are read on first enumeration. With no keys,
            // the texts are passed through untouched.
            var ks = keys.AsArray();

            if (ks.Length == 0)
            {
                foreach (var s in uris) { yield return s; }
                yield break;
            }

            foreach (var uri in uris)
            {
                yield return RemoveParameters(uri, ks);
            }
        }

        /// <summary>
        /// Parses the parameter part into a case-insensitive dictionary. Items without '=', or with
        /// '=' first, are skipped. A later item for the same key in any case overwrites an earlier
        /// one, and an empty value removes the key, so "x=1&amp;y=&amp;X=3&amp;=4" gives one entry
        /// for x with value 3.
        /// </summary>
        private static Dictionary<string, string> GetParameters(string uri)
        {
            var ps = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Blank text gives an empty dictionary, never null, so callers can merge into the
            // result directly.
            if (string.IsNullOrWhiteSpace(uri)) return ps;

            // StripParameters picks out the part after '?', or the whole text when it looks like
            // bare parameters.
            var lst = StripParameters(uri).Split(PARAMETER_DELIMITER);
            if (lst.Length == 0) return ps;

            for (var i = 0; i < lst.Length; i++)
            {
                var n = lst[i].IndexOf(PARAMVALUE_SEPARATOR);
                if (n <= 0) continue;

                string key = lst[i].Substring(0, n);
                string value = lst[i].Substring(n + 1);

                if (!string.IsNullOrEmpty(value))
                {
                    ps[key] = value;
                }
                else
                {
                    ps.Remove(key);
                }
            }

            return ps;
        }

        /// <summary>
        /// Joins key=value pairs in the dictionary's enumeration order and skips empty values. An
        /// empty or null dictionary, or one holding only empty values, gives an empty string.
        /// </summary>
        private static string GetParameters(IDictionary<string, string> parameters)
        {
            if (parameters == null || parameters.Count == 0)
            {
                return string.Empty;
            }

            var rs = string.Empty;

            foreach (var k in parameters.Keys)
            {
                // Convert.ToString turns a null value into an empty string, which the check below
                // then skips.
                var v = Convert.ToString(parameters[k]);
                if (!string.IsNullOrEmpty(v))
                {
                    rs += k + PARAMVALUE_SEPARATOR + v + PARAMETER_DELIMITER;
                }
            }

            if (!string.IsNullOrEmpty(rs))
            {
                // Strings.Mid from position 1 with one character less drops the final '&' added by
                // the loop.
                rs = Strings.Mid(rs, 1, Strings.Len(rs) - 1);
            }

            return rs;
        }

        /// <summary>
        /// Determines whether all Uri parameters respond to the key.
        /// </summary>
        /// <param name="uris"></param>
        /// <returns></returns>
        public static bool HasParameters(IEnumerable<string> uris)
        {
            // Enumerable.All returns true for an empty sequence.
            return uris.All(HasParameters);
        }

        /// <summary>
        /// Determines whether a Uri has any parameters.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static bool HasParameters(string uri)
        {
            return string.IsNullOrWhiteSpace(uri) == false && Strings.Like(uri, "*[?]*=*") == true;
        }

        /// <summary>
        /// Determines whether all Uris have defined fragment values.
        /// </summary>
        /// <param name="uris"></param>
        /// <returns></returns>
        public static bool HasFragments(IEnumerable<string> uris)
        {
            // True for an empty sequence, following Enumerable.All.
            return uris.All(HasFragments);
        }

        /// <summary>
        /// Determines whether a Uri has defined fragment values.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static bool HasFragments(string uri)
        {
            var fragments = GetFragments(uri);

            return fragments.Length != 0;
        }

        /// <summary>
        /// Determines whether all Uris have an expected number of fragments.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static bool HasFragments(IEnumerable<string> uris, int length)
        {
            return uris.All(uri => HasFragments(uri, length));
        }

        /// <summary>
        /// Determines whether a Uri has a minimum and/or maximum number of fragments.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static bool HasFragments(string uri, int length)
        {
            var fragments = GetFragments(uri);

            return fragments.Length == length;
        }

        /// <summary>
        /// Determines whether all Uris have an expected number of fragments.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static bool HasFragments(IEnumerable<string> uris, int min, int max)
        {
            return uris.All(uri => HasFragments(uri, min, max));
        }

        /// <summary>
        /// Determines whether a Uri has a minimum and/or maximum number of fragments.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static bool HasFragments(string uri, int min, int max)
        {
            // A bound below 1 means no limit on that side, and with both open the text is not
            // parsed at all. For example, (0, 2) accepts up to two fragments and (2, 0) accepts at
            // least two.
            if (min < 1 && max < 1) return true;

            var fragments = GetFragments(uri);

            if (min < 1) return fragments.Length <= max;
            if (max < 1) return fragments.Length >= min;

            // With both bounds set, the IsBetween extension decides.
            return fragments.Length.IsBetween(min, max);
        }

        /// <summary>
        /// Gets the Uri's path fragments.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string[] GetFragments(string uri)
        {
            // Null or blank text, and text with no path part, both give an empty array, never
            // null.
            if (string.IsNullOrWhiteSpace(uri)) return new string[] { };
            uri = StripFragments(StripUri(uri));
            if (string.IsNullOrWhiteSpace(uri)) return new string[] { };

            return uri.Split(FRAGMENT_DELIMITER);
        }

        /// <summary>
        /// Sets a path fragment to the specified value.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="index"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string SetFragment(string uri, int index, string value)
        {
            var fragments = GetFragments(uri);
            if (index <= -1 || index >= fragments.Length) return uri;

            fragments[index] = value;

            return SetParameters(GetUri(GetPrefix(uri), fragments), GetParameters(uri));
        }

        /// <summary>
        /// Gets the path fragment value for each Uri of the (required) desired type.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetFragment(IEnumerable<string> uris, int index)
        {
            return uris.Select(sv => GetFragment(sv, index));
        }

        /// <summary>
        /// Gets the path fragment value based on (required) desired type.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string GetFragment(string uri, int index)
        {
            var fragments = GetFragments(uri);

            // Any out-of-range index, including every index on text without fragments, gives null.
            return index > -1 && index < fragments.Length ? fragments[index] : null;
        }

        /// <summary>
        /// Gets a path fragment as an Integer.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static int GetFragmentAsInteger(string uri, int index)
        {
            // A missing fragment reaches the parser as null.
            return CoreGlobals.ParseInteger(GetFragment(uri, index));
        }

        /// <summary>
        /// Gets a path fragment as a Double.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static double GetFragmentAsDouble(string uri, int index)
        {
            return CoreGlobals.ParseDouble(GetFragment(uri, index));
        }

        /// <summary>
        /// Gets a path fragment as a DateTime.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static DateTime GetFragmentAsDateTime(string uri, int index)
        {
            return CoreGlobals.ParseDateTime(GetFragment(uri, index));
        }

        /// <summary>
        /// Gets a path fragment as a Boolean.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static bool GetFragmentAsBoolean(string uri, int index)
        {
            return CoreGlobals.ParseBoolean(GetFragment(uri, index));
        }


        /// <summary>
        /// Determines whether all Uris respond to the parameter key.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool HasParameter(string uri, string key)
        {
            // Scans the parameter part item by item instead of building a dictionary, so an item
            // with an empty value such as "x=" still counts as present. Null or blank text yields
            // one empty item and so false.
            var lst = StripParameters(uri).Split(PARAMETER_DELIMITER);
            if (lst.Length == 0) return false;

            for (var i = 0; i < lst.Length; i++)
            {
                // A position of 1 means the item starts with the key followed by '=', so key "x"
                // does not match the item "xy=1".
                if (Strings.InStr(lst[i], key + PARAMVALUE_SEPARATOR, true) == 1) return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the Uri parameter values of the (required) desired type.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static IEnumerable<double> GetParameterAsDouble(IEnumerable<string> uris, string key)
        {
            // Lazy: one parsed value per input text, in input order. Texts lacking the key hand
            // null to the parser.
            return GetParameter(uris, key).Select(sv => CoreGlobals.ParseDouble(sv));
        }

        /// <summary>
        /// Gets the Uri parameter values of the (required) desired type.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static IEnumerable<int> GetParameterAsInteger(IEnumerable<string> uris, string key)
        {
            return GetParameter(uris, key).Select(sv => CoreGlobals.ParseInteger(sv));
        }

        /// <summary>
        /// Gets the Uri parameter values of the (required) desired type.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static IEnumerable<DateTime> GetParameterAsDateTime(IEnumerable<string> uris, string key)
        {
            return GetParameter(uris, key).Select(CoreGlobals.ParseDateTime);
        }

        /// <summary>
        /// Gets the Uri parameter values of the (required) desired type.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static IEnumerable<bool> GetParameterAsBoolean(IEnumerable<string> uris, string key)
        {
            return GetParameter(uris, key).Select(CoreGlobals.ParseBoolean);
        }

        /// <summary>
        /// Gets the Uri parameter values of the (required) desired type.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetParameter(IEnumerable<string> uris, string key)
        {
            return uris.Select(uri => GetParameter(uri, key));
        }

        /// <summary>
        /// Gets a Uri parameter as a Double.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static double GetParameterAsDouble(string uri, string key)
        {
            return CoreGlobals.ParseDouble(GetParameter(uri, key));
        }

        /// <summary>
        /// Gets a Uri parameter as an Integer.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetParameterAsInteger(string uri, string key)
        {
            return CoreGlobals.ParseInteger(GetParameter(uri, key));
        }

        /// <summary>
        /// Gets a Uri parameter as a DateTime.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static DateTime GetParameterAsDateTime(string uri, string key)
        {
            return CoreGlobals.ParseDateTime(GetParameter(uri, key));
        }

        /// <summary>
        /// Gets a Uri parameter as a Boolean.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool GetParameterAsBoolean(string uri, string key)
        {
            return CoreGlobals.ParseBoolean(GetParameter(uri, key));
        }

        /// <summary>
        /// Gets a Uri parameter as text.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetParameter(string uri, string key)
        {
            // Returns the raw text after "key=" from the first matching item, without unescaping,
            // unlike the instance GetParameter.
            var lst = StripParameters(uri).Split(PARAMETER_DELIMITER);
            if (lst.Length == 0) return null;

            for (var i = 0; i < lst.Length; i++)
            {
                // Strings.Mid starts at the 1-based position just past the key and '='. For key
                // "x" and item "x=15" that is position 3, giving "15".
                if (Strings.InStr(lst[i], key + PARAMVALUE_SEPARATOR, true) == 1)
                {
                    return Strings.Mid(lst[i], Strings.Len(key) + 2);
                }
            }

            // Null only when no item starts with the key followed by '='.
            return null;
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Default format: scheme "uri", no flags, and a single fragment slot with a null default,
        /// because SetUriFormat turns a null defaults array into one empty slot.
        /// </summary>
        protected UriBase()
            : this(URI_SCHEME, URI_NONE, null)
        {
        }

        /// <summary>
        /// The defaults array fixes the fragment count for the lifetime of the instance. Derived
        /// types pass their scheme, their flags and one default per fragment.
        /// </summary>
        protected internal UriBase(string prefix, int flags, params string[] defaults)
        {
            SetUriFormat(prefix, flags, defaults);
        }

        #endregion

        #region [ Interfaces ]

        /// <summary>
        /// Determines whether the Uri contains any parameters.
        /// </summary>
        /// <returns></returns>
        public bool HasParameters()
        {
            // Does not create the dictionary; null and empty both count as having no parameters.
            return _Parameters != null && _Parameters.Count > 0;
        }

        /// <summary>
        /// Determines whether the Uri contains the specified parameter key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool HasParameter(string key)
        {
            // Lookup ignores case, because of the comparer given in Parameters.
            return _Parameters != null && _Parameters.ContainsKey(key);
        }

        /// <summary>
        /// Gets a Uri parameter as text.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetParameter(string key)
        {
            if (_Parameters != null && _Parameters.ContainsKey(key))
            {
                // With URI_ESCAPEPARAMETERS set, values are kept escaped and unescaped only here.
                // Text read in by SetUri is stored as given, so "a%20b" from SetUri also reads
                // back as "a b".
                return _Flags.HasFlag(URI_ESCAPEPARAMETERS) ? Unescape(Convert.ToString(_Parameters[key])) : Convert.ToString(_Parameters[key]);
            }

            return null;
        }

        /// <summary>
        /// Gets a Uri parameter as a Double.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public double GetParameterAsDouble(string key)
        {
            return CoreGlobals.ParseDouble(GetParameter(key));
        }

        /// <summary>
        /// Gets a Uri parameter as an Integer.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetParameterAsInteger(string key)
        {
            return CoreGlobals.ParseInteger(GetParameter(key));
        }

        /// <summary>
        /// Gets a Uri parameter as a DateTime.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DateTime GetParameterAsDateTime(string key)
        {
            return CoreGlobals.ParseDateTime(GetParameter(key));
        }

        /// <summary>
        /// Gets a Uri parameter as a Boolean.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool GetParameterAsBoolean(string key)
        {
            return CoreGlobals.ParseBoolean(GetParameter(key));
        }


        /// <summary>
        /// Sets a Uri parameter.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetParameter(string key, string value)
        {
            // A read-only instance ignores the call, as does a null key, before the dictionary is
            // touched.
            if (IsReadOnly || key == null) return;

            if (!string.IsNullOrEmpty(value))
            {
                // Escape uses EscapeUriString when the value itself looks like a Uri, and
                // EscapeDataString otherwise. So "a b&c" is stored as "a%20b%26c" and cannot break
                // the '&' and '=' structure that GetParameters writes out.
                if (_Flags.HasFlag(URI_ESCAPEPARAMETERS)) value = Escape(value);

                // The Parameters getter creates the dictionary if needed. An existing key is
                // replaced through the indexer, and a new one is added with TryAdd.
                if (Parameters.ContainsKey(key))
                {
                    Parameters[key] = value;
                }
                else
                {
                    Parameters.TryAdd(key, value);
                }
            }
            else
            {
                // A null or empty value deletes the key, so this path never stores an empty value.
                this.RemoveParameter(key);
            }
        }

        /// <summary>
        /// Sets a Uri parameter.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetParameterAsDateTime(string key, DateTime value)
        {
            // Uses CoreGlobals.DefaultCulture, so the text matches what the static SetParameterAs*
            // helpers write.
            SetParameter(key, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Sets a Uri parameter.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetParameterAsInteger(string key, int value)
        {
            SetParameter(key, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Sets a Uri parameter.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetParameterAsDouble(string key, double value)
        {
            SetParameter(key, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Sets a Uri parameter.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetParameterAsBoolean(string key, bool value)
        {
            SetParameter(key, value.ToString(CoreGlobals.DefaultCulture));
        }

        /// <summary>
        /// Gets the Uri parameters as text.
        /// </summary>
        /// <returns></returns>
        public string GetParameters()
        {
            // Returns an empty string, not null, when there are no parameters; GetUri then leaves
            // out the '?'.
            if (!HasParameters()) return string.Empty;

            string rs = string.Empty;
            // Keys are copied to an array so that sorting and iteration work on a fixed list even
            // if other threads change the dictionary. The ContainsKey check below skips keys
            // removed since the copy.
            var keys = _Parameters.Keys.ToArray();

            if (_Flags.HasFlag(URI_SORTEDPARAMETERS))
            {
                // Array.Sort on strings uses the default, culture-aware comparer, so {b:2, a:1}
                // becomes "a=1&b=2". Without the flag, the order is whatever the dictionary
                // enumerates.
                Array.Sort(keys);
            }

            for (var i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                if (_Parameters.ContainsKey(key))
                {
                    // Values are written in their stored form, which is escaped when
                    // URI_ESCAPEPARAMETERS is set.
                    var value = _Parameters[key];
                    if (!string.IsNullOrEmpty(value))
                    {
                        rs += key + PARAMVALUE_SEPARATOR + value + PARAMETER_DELIMITER;
                    }
                }
            }

            if (string.IsNullOrEmpty(rs)) return string.Empty;

            // Drops the trailing '&' left by the loop.
            return Strings.Mid(rs, 1, Strings.Len(rs) - 1);
        }

        /// <summary>
        /// Sets the Uri parameters from text.
        /// </summary>
        /// <param name="parameters"></param>
        public void SetParameters(string parameters)
        {
            // Merges into the current parameters instead of replacing them. Read-only instances
            // and blank input do nothing.
            if (IsReadOnly || string.IsNullOrWhiteSpace(parameters)) return;

            var lst = StripParameters(parameters).Split(PARAMETER_DELIMITER);
            if (lst.Length == 0) return;

            for (var i = 0; i < lst.Length; i++)
            {
                var n = lst[i].IndexOf(PARAMVALUE_SEPARATOR);
                // Items without '=', or with an empty key, are skipped. Each kept item goes
                // through SetParameter, so it is escaped when the flag is set, and an empty value
                // such as "y=" removes y.
                if (n <= 0) continue;

                SetParameter(
                    lst[i].Substring(0, n),
                    lst[i].Substring(n + 1)
                );
            }
        }

        /// <summary>
        /// Clears Uri parameters.
        /// </summary>
        public void ClearParameters()
        {
            // Keeps the dictionary object and empties it; a dictionary that was never created
            // stays null.
            if (IsReadOnly) return;
            _Parameters?.Clear();
        }

        /// <summary>
        /// Removes a specific Uri parameter by key.
        /// </summary>
        /// <param name="key"></param>
        public void RemoveParameter(string key)
        {
            if (IsReadOnly) return;
            // A key that is not present is not an error, and a read-only instance removes nothing.
            _Parameters?.TryRemove(key, out _);
        }

        /// <summary>
        /// Gets the Uri parameter keys.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetParameterKeys()
        {
            if (_Parameters != null && _Parameters.Count > 0)
            {
                // Returns the dictionary's key collection, or an empty array when there is no
                // dictionary or it is empty.
                return _Parameters.Keys;
            }

            return new string[] { };
        }

        /// <summary>
        /// Gets the Uri parameter values.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetParameterValues()
        {
            if (_Parameters != null && _Parameters.Count > 0)
            {
                // Values are returned as stored, so with URI_ESCAPEPARAMETERS set they are still
                // escaped; GetParameter is the unescaping reader.
                return _Parameters.Values;
            }

            return new string[] { };
        }

        #endregion

        #region [ Parameter Properties ]

        /// <summary>
        /// The dictionary of parameters.
        /// </summary>
        /// <returns></returns>
        [XmlIgnore]
        protected internal ConcurrentDictionary<string, string> Parameters
        {
            get
            {
                // Created on first access with a case-insensitive comparer, so "X" and "x" name
                // the same parameter. After Reset sets the field to null, the next access makes a
                // new, empty dictionary.
                return _Parameters ?? (_Parameters = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase));
            }
        }

        #endregion

        #region [ Parameter Methods ]

        /// <summary>
        /// Gets the names of all parameters defined.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetParameterKeys(string uri)
        {
            // Parsed by GetParameterKeyValues, so its rules on empty values and repeated keys
            // apply here too.
            return GetParameterKeyValues(uri).GetKeys();
        }

        /// <summary>
        /// Gets the values of all parameters defined.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetParameterValues(string uri)
        {
            return GetParameterKeyValues(uri).GetValues();
        }

        /// <summary>
        /// Gets the values of all key and value pairs defined.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static KeyValuePair<string, string>[] GetParameterKeyValues(string uri)
        {
            // Unlike the private GetParameters, this keeps empty values: "a=1&b=" gives a:"1" and
            // b:"". A key repeated ignoring case makes Dictionary.Add throw ArgumentException.
            var ps = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            var lst = StripParameters(uri).Split(PARAMETER_DELIMITER);
            if (lst.Length == 0) return ps.ToArray();

            for (var i = 0; i < lst.Length; i++)
            {
                var n = lst[i].IndexOf(PARAMVALUE_SEPARATOR);
                // Items without '=', or with '=' first, are skipped.
                if (n <= 0) continue;

                ps.Add(lst[i].Substring(0, n), lst[i].Substring(n + 1));
            }

            return ps.ToArray();
        }

        #endregion

        #region [ Uri Methods ]

        /// <summary>
        /// Yields a set of Uris without any path fragments.
        /// </summary>
        /// <param name="uris"></param>
        /// <returns></returns>
        public static IEnumerable<string> ClearFragments(IEnumerable<string> uris)
        {
            return uris.Select(ClearFragments);
        }

        /// <summary>
        /// Yields a Uri without any path fragments.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string ClearFragments(string uri)
        {
            return !IsUri(uri) ? uri : SetParameters(GetEmptyUri(uri), GetParameters(uri));
        }

        /// <summary>
        /// Yields a set of Uris of a specified path length.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="minFragments"></param>
        /// <param name="maxFragments"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetUris(IEnumerable<string> uris, int minFragments, int maxFragments)
        {
            return GetUris(uris, minFragments, maxFragments, false);
        }

        /// <summary>
        /// Yields a set of Uris of a specified path length.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="minFragments"></param>
        /// <param name="maxFragments"></param>
        /// <param name="includeParameters"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetUris(IEnumerable<string> uris, int minFragments, int maxFragments, bool includeParameters)
        {
            // Texts that fail the length rules come back as null and are dropped, so the output
            // can be shorter than the input.
            return uris.Select(sv => GetUri(sv, minFragments, maxFragments, includeParameters)).Where(uri => !string.IsNullOrEmpty(uri));
        }

        /// <summary>
        /// Yields a Uri of a specified path length.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="minFragments"></param>
        /// <param name="maxFragments"></param>
        /// <returns></returns>
        public static string GetUri(string uri, int minFragments, int maxFragments)
        {
            return GetUri(uri, minFragments, maxFragments, false);
        }

        /// <summary>
        /// Yields a Uri of a specified path length.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="minFragments"></param>
        /// <param name="maxFragments"></param>
        /// <param name="includeParameters"></param>
        /// <returns></returns>
        public static string GetUri(string uri, int minFragments, int maxFragments, bool includeParameters)
        {
            // Text without a scheme of at least two characters gives null.
            if (!IsUri(uri)) return null;

            var fragments = GetFragments(uri);

            if (fragments.Length > maxFragments - 1)
            {
                Array.Resize(ref fragments, maxFragments);

                // Parameters are re-added only when includeParameters is true, and then only the
                // non-empty ones.
                return !includeParameters ? GetUri(GetPrefix(uri), fragments) : SetParameters(GetUri(GetPrefix(uri), fragments), GetParameters(uri));
            }

            if (minFragments == 0 || fragments.Length == minFragments)
            {
                return !includeParameters ? GetUri(GetPrefix(uri), fragments) : SetParameters(GetUri(GetPrefix(uri), fragments), GetParameters(uri));
            }

            return null;
        }

        /// <summary>
        /// Replaces all occurences of a fragment with a replacement.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="find"></param>
        /// <param name="replace"></param>
        /// <remarks>The comparison between find and fragment will be ordinal and culture-insensitive.</remarks>
        public static string ReplaceFragments(string uri, string find, string replace)
        {
            // Ignores case by default.
            return ReplaceFragments(uri, find, replace, true);
        }

        /// <summary>
        /// Replaces all occurences of a fragment with a replacement.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="find"></param>
        /// <param name="replace"></param>
        /// <param name="ignoreCase"></param>
        public static string ReplaceFragments(string uri, string find, string replace, bool ignoreCase)
        {
            if (string.IsNullOrWhiteSpace(uri)) return uri;

            // GetPrefix returns only the scheme, which GetUri below extends with "://" again.
            var prefix = GetPrefix(uri);
            var fragments = GetFragments(uri);

            var changed = false;
            for (var i = 0; i < fragments.Length; i++)
            {
                // string.Compare with a bool compares by the current culture. Every matching
                // fragment is replaced, not just the first.
                if (string.Compare(fragments[i], find, ignoreCase) == 0)
                {
                    fragments[i] = replace;
                    changed = true;
                }
            }

            return !changed ? uri : SetParameters(GetUri(prefix, fragments), GetParameters(uri));
        }

        /// <summary>
        /// Replaces the fragment with a replacement.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="index"></param>
        /// <param name="replace"></param>
        public static string ReplaceFragment(string uri, int index, string replace)
        {
            if (string.IsNullOrWhiteSpace(uri)) return uri;

            var fragments = GetFragments(uri);
            // The IsBetween extension checks the index against the first and last fragment
            // positions; any other index returns the text unchanged.
            if (!index.IsBetween(0, fragments.Length - 1)) return uri;

            fragments[index] = replace;

            return SetParameters(GetUri(GetPrefix(uri), fragments), GetParameters(uri));
        }

        /// <summary>
        /// Clears the Uri path fragments.
        /// </summary>
        public void ClearFragments()
        {
            // Read-only instances keep their fragments.
            if (IsReadOnly) return;
            _Fragments.Clear();
        }

        #endregion

        #region [ Prefix Methods ]

        /// <summary>
        /// Yields a set of Uri prefixes.
        /// </summary>
        /// <param name="uris"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetPrefix(IEnumerable<string> uris)
        {
            return uris.Select(GetPrefix);
        }

        /// <summary>
        /// Determines whether a Uri has a prefix schema.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static bool HasPrefix(string uri)
        {
            return uri != null && uri.IndexOf(PREFIX_DELIMITER, StringComparison.Ordinal) > 0;
        }

        /// <summary>
        /// Gets the Uri prefix schema.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string GetPrefix(string uri)
        {
            if (uri == null) return null;

            var n = uri.IndexOf(PREFIX_DELIMITER, StringComparison.Ordinal);

            return n <= -1 ? uri : uri.Substring(0, n);
        }

        /// <summary>
        /// Gets a Uri represented as a wild-card expresssion.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string GetWildUri(string uri)
        {
            return GetEmptyUri(uri) + "*";
        }

        /// <summary>
        /// Gets a Uri represented as empty path fragments.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string GetEmptyUri(string uri)
        {
            if (uri == null) return null;

            var n = uri.IndexOf(PREFIX_DELIMITER, StringComparison.Ordinal);

            if (n < 0)
            {
                return uri + PREFIX_DELIMITER;
            }

            // n + 3 is the length of everything up to and including the three-character delimiter.
            return uri.Length != n + 3 ? uri.Substring(0, n + PREFIX_DELIMITER.Length) : uri;
        }

        /// <summary>
        /// Gets a set of Uris represented by the unique identifier(s).
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static IEnumerable<string> GetUris(string prefix, IEnumerable<int> ids)
        {
            return ids.Select(id => GetUri(prefix, id));
        }

        /// <summary>
        /// Gets a Uri represented by the unique identifier.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetUri(string prefix, int id)
        {
            // int.ToString() without a provider uses the current culture's number format.
            return GetUri(prefix, id.ToString());
        }

        /// <summary>
        /// Gets a Uri represented by the fragments.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="fragments"></param>
        /// <returns></returns>
        public static string GetUri(string prefix, IEnumerable<string> fragments)
        {
            return GetUri(prefix, fragments.AsArray());
        }

        /// <summary>
        /// Gets a Uri represented by the fragments.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="fragments"></param>
        /// <returns></returns>
        public static string GetUri(string prefix, params string[] fragments)
        {
            // Keeps empty fragments in place by default.
            return GetUri(prefix, false, fragments);
        }

        /// <summary>
        /// Gets a Uri represented by the fragments.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="skipMissing"></param>
        /// <param name="fragments"></param>
        /// <returns></returns>
        public static string GetUri(string prefix, bool skipMissing, IEnumerable<string> fragments)
        {
            return GetUri(prefix, skipMissing, fragments.AsArray());
        }

        /// <summary>
        /// Gets a Uri represented by the fragments.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="skipMissing"></param>
        /// <param name="fragments"></param>
        /// <returns></returns>
        public static string GetUri(string prefix, bool skipMissing, params string[] fragments)
        {
            // The prefix may be a bare scheme or a full Uri text. It is cut to the scheme and, if
            // blank, falls back to "uri".
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                prefix = GetPrefix(prefix);
            }

            if (string.IsNullOrWhiteSpace(prefix))
            {
                prefix = URI_SCHEME;
            }

            prefix += PREFIX_DELIMITER;

            // With skipMissing, the Join extension is given RemoveEmptyEntries. Null fragments
            // give just the prefix.
            var uri = prefix + (fragments != null ? fragments.Join('/', skipMissing ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None) : null);

            if (!skipMissing)
            {
                while (uri.Length > prefix.Length && uri[uri.Length - 1] == '/') uri = uri.Remove(uri.Length - 1);
            }

            return uri;
        }

        /// <summary>
        /// Gets a Uri without the schema.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string GetBareUri(string uri)
        {
            return RemovePrefix(uri);
        }

        /// <summary>
        /// Gets a Uri's fragments without the schema.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string RemovePrefix(string uri)
        {
            if (uri == null) return null;

            var n = uri.IndexOf(PREFIX_DELIMITER, StringComparison.Ordinal);

            return n <= -1 ? uri : uri.Substring(n + PREFIX_DELIMITER.Length);
        }

        /// <summary>
        /// Replaces the schema prefix.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static IEnumerable<string> ReplacePrefix(IEnumerable<string> uris, string prefix)
        {
            return uris.Select(sv => ReplacePrefix(sv, prefix));
        }

        /// <summary>
        /// Replaces the schema prefix.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static string ReplacePrefix(string uri, string prefix)
        {
            if (string.IsNullOrWhiteSpace(prefix)) return uri;
            if (string.IsNullOrWhiteSpace(uri)) return GetEmptyUri(prefix);

            return GetEmptyUri(prefix) + StripFragments(uri);
        }

        /// <summary>
        /// Gets the Uri path fragments the FLEX way (e.g topic.stomp.path).
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static string GetStompPath(string uri, string prefix = null)
        {
            // A given prefix is trimmed of leading '/' or ':' and trailing '/' or '*', so
            // "/queue/" becomes "queue". A blank prefix becomes "topic".
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                while (prefix.Length > 0 && prefix.StartsWith('/') || prefix.StartsWith(':')) prefix = prefix.Substring(1);
                while (prefix.Length > 0 && prefix.EndsWith('/') || prefix.EndsWith('*')) prefix = prefix.Substring(0, prefix.Length - 1);
            }
            else
            {
                prefix = "topic";
            }

            // Blank input gives the prefix followed directly by ".>", for example "/topic.>".
            if (string.IsNullOrWhiteSpace(uri)) return "/" + prefix + ".>";

            uri = uri.Trim();
            // Uri text loses its parameters and scheme. Then leading '/' and ':' go, and a leading
            // "prefix/" is cut case-insensitively.
            if (IsUri(uri)) uri = RemovePrefix(ClearParameters(uri));
            while (uri.Length > 0 && uri.StartsWith('/') || uri.StartsWith(':')) uri = uri.Substring(1);

            string pfx = prefix + "/";
            if (uri.StartsWith(pfx, StringComparison.OrdinalIgnoreCase))
            {
                uri = uri.Substring(pfx.Length);
            }

            if (uri.EndsWith("/*"))
            {
                uri = uri.Substring(0, uri.Length - 2) + ".>";
            }

            return "/" + prefix + "/" + uri.Replace(FRAGMENT_DELIMITER, '.');
        }

        #endregion

        #region [ Comparer Methods ]

        /// <summary>
        /// Determines whether the Uri matches the pattern using a default compare option.
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public bool IsLike(string pattern)
        {
            // Defaults: the path part only, with case ignored.
            return IsLike(pattern, false, true);
        }

        /// <summary>
        /// Determines whether the Uri matches the pattern using a default compare option and case-insensitive option.
        /// </summary>
        /// <param name="pattern"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public bool IsLike(string pattern, bool ignoreCase)
        {
            return IsLike(pattern, false, ignoreCase);
        }

        /// <summary>
        /// Determines whether the Uri matches the pattern using a default compare option and case-insensitive option.
        /// </summary>
        /// <param name="pattern"></param>
        /// <param name="includeParameters"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public bool IsLike(string pattern, bool includeParameters, bool ignoreCase)
        {
            // GetUri runs Validate first, so blank fragments are filled from the defaults before
            // matching.
            return IsLike(GetUri(includeParameters), pattern, ignoreCase);
        }

        /// <summary>
        /// Determines whether an expression matches a pattern.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static bool IsLike(string expression, string pattern)
        {
            return IsLike(expression, pattern, true);
        }

        /// <summary>
        /// Determines whether an expression matches a pattern.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="pattern"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public static bool IsLike(string expression, string pattern, bool ignoreCase)
        {
            // The pattern syntax is that of the Strings.Like helper, which HasParameters also
            // uses.
            return Strings.Like(expression, pattern, ignoreCase);
        }

        #endregion

        #region [ Component Methods ]

        /// <summary>
        /// Strips all parameters from a Uri.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string StripUri(string value)
        {
            StripComponents(value, out var uri, out _);
            return uri;
        }

        /// <summary>
        /// Strips only the Uri from the full string.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string StripParameters(string value)
        {
            StripComponents(value, out _, out var ps);
            return ps;
        }

        /// <summary>
        /// Strip the Uri and parameters from the full string.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="uri"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static bool StripComponents(string value, out string uri, out string parameters)
        {
            // Both outputs start empty, so every return path, including the false one for blank
            // input, leaves non-null strings.
            uri = string.Empty;
            parameters = string.Empty;

            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            // When the split on '?' succeeds, its two sides are the answer. The checks below run
            // only when it reports no split.
            if (value.Split(COMPONENT_SEPARATOR, out uri, out parameters))
            {
                return true;
            }

            var n1 = value.IndexOf(FRAGMENT_DELIMITER);
            var n2 = value.IndexOf(PARAMVALUE_SEPARATOR);

            if (n1 == -1 && n2 == -1)
            {
                uri = value;
                return true;
            }

            if (n1 > -1)
            {
                if (n2 == -1 || n1 < n2)
                {
                    uri = value;
                    return true;
                }
            }

            if (n2 > 0)
            {
                if (n1 == -1 || n1 > n2)
                {
                    parameters = value;
                    return true;
                }
            }

            // Only text whose first character is '=' gets here, because the checks above cover
            // every other placement of '/' and '='. The resource-loaded ParamParser then decides,
            // first on the text itself and then with a '?' in front.
            var match = ParamParser.Match(value);
            if (match.Success)
            {
                uri = value.Substring(0, match.Index - 1);
                parameters = value.Substring(match.Index);
            }
            else
            {
                match = ParamParser.Match(COMPONENT_SEPARATOR + value);
                if (match.Success)
                {
                    parameters = value;
                }
                else
                {
                    uri = value;
                }
            }

            // Returns true for every non-blank input, whichever split was chosen.
            return true;
        }

        /// <summary>
        /// Strips the prefix and leading forward slashes from a text value.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        private static string StripFragments(string uri)
        {
            var n = uri.IndexOf(PREFIX_DELIMITER, StringComparison.Ordinal);
            if (n > -1)
            {
                return uri.Substring(n + PREFIX_DELIMITER.Length);
            }

            while (uri.StartsWith(FRAGMENT_DELIMITER))
            {
                uri = uri.Substring(1);
            }

            return uri;
        }


        /// <summary>
        /// Splits a text value that contains delimited list of Uris into a set of Uris.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static IEnumerable<string> SplitUris(string data)
        {
            return SplitUris(data, IsUri);
        }

        /// <summary>
        /// Splits a text value that contains delimited list of Uris into a set of Uris.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public static IEnumerable<string> SplitUris(string data, Func<string, bool> func)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                yield break;
            }

            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Line breaks, tabs, ';' and ',' all separate entries. Each entry is trimmed, tested
            // with func and kept once ignoring case, in first-seen order.
            var lst = data.Split(new string[] { "\r\n", "\n", "\r", "\t", ";", "," }, StringSplitOptions.RemoveEmptyEntries)
                .Select(sv => sv.Trim())
                .Where(sv => func(sv) && hs.Add(sv))
                .ToArray();

            // The whole list is built before the first item is yielded, so func runs on every
            // entry even when the caller stops early.
            foreach (var uri in lst) yield return uri;
        }


        /// <summary>
        /// Splits a text value that contains delimited list of Uris into a set of Uris.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static IEnumerable<string> ExtractUris(string data)
        {
            return ExtractUris(data, IsUri);
        }

        /// <summary>
        /// Splits a text value that contains delimited list of Uris into a set of Uris.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public static IEnumerable<string> ExtractUris(string data, Func<string, bool> func)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                yield break;
            }

            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Matches come from the resource-loaded UrisParser. Each is trimmed, filtered by func
            // and yielded once ignoring case, lazily as the caller enumerates.
            var rs = UrisParser.Match(data);
            while (rs.Success)
            {
                var uri = Strings.Trim(rs.Value);
                if (func(uri) && hs.Add(uri))
                {
                    yield return uri;
                }

                rs = rs.NextMatch();
            }
        }

        /// <summary>
        /// Determines whether a text value contains delimited list of Uris.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool ContainsUris(string data)
        {
            return ContainsUris(data, IsUri);
        }

        /// <summary>
        /// Determines whether a text value contains delimited list of Uris.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public static bool ContainsUris(string data, Func<string, bool> func)
        {
            // Uses the same separators as SplitUris but does not trim entries, and stops at the
            // first entry that func accepts.
            return !string.IsNullOrWhiteSpace(data) && data.Split(new string[] { "\r\n", "\n", "\r", "\t", ";", "," }, StringSplitOptions.RemoveEmptyEntries).Any(func);
        }

        /// <summary>
        /// Encodes characters into url safe strings.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Escape(string value)
        {
            try
            {
                // Text that looks like a Uri keeps reserved characters such as '/' and ':'. Other
                // text has them escaped, so "a/b" becomes "a%2Fb" and cannot add a fragment.
                return IsUri(value) ? System.Uri.EscapeUriString(value) : System.Uri.EscapeDataString(value);
            }
            catch
            {
            }

            // Any exception, such as the one EscapeDataString throws for null, returns the input
            // unchanged.
            return value;
        }

        /// <summary>
        /// Encodes characters into url safe strings.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isUri"></param>
        /// <returns></returns>
        public static string Escape(string value, bool isUri)
        {
            try
            {
                // The caller chooses the escaping instead of IsUri deciding.
                return isUri ? System.Uri.EscapeUriString(value) : System.Uri.EscapeDataString(value);
            }
            catch
            {
            }

            return value;
        }

        /// <summary>
        /// Decodes characters from url safe strings.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Unescape(string value)
        {
            try
            {
                // Any failure returns the input unchanged.
                return System.Uri.UnescapeDataString(value);
            }
            catch
            {
            }

            return value;
        }


        private static Regex ParamParser
        {
            get
            {
                // Built once from the resource string and cached in the static field. It is
                // case-insensitive and single-line, so '.' in the pattern also matches line
                // breaks.
                return _ParamParser ?? (_ParamParser = new Regex(ResModule.LoadResString("REGEX_PARAMPARSER"), RegexOptions.IgnoreCase | RegexOptions.Singleline));
            }
        }

        private static Regex UrisParser
        {
            get
            {
                // Case-insensitive; read by ExtractUris.
                return _UrisParser ?? (_UrisParser = new Regex(ResModule.LoadResString("REGEX_URIS"), RegexOptions.IgnoreCase));
            }
        }

        protected static string Encrypt(string value)
        {
            // Blank or already encrypted text is returned as it is, so a second call does not wrap
            // the value twice.
            if (string.IsNullOrWhiteSpace(value) || IsEncrypted(value)) return value;

            try
            {
                // The encrypted text is wrapped in a '·' marker at both ends, and the whole is
                // Base64-encoded from UTF-8. IsEncrypted recognizes values by that marker after
                // decoding. If encryption throws, the input is returned.
                value = "·" + CoreGlobals.Encrypt(value) + "·";
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
            }
            catch { }

            return value;
        }

        protected static string Decrypt(string value)
        {
            // Plain text passes through unchanged, so either form can be passed in.
            if (!IsEncrypted(value)) return value;

            try
            {
                var sv = Encoding.UTF8.GetString(Convert.FromBase64String(value));
                // Drops the one-character marker at each end before decrypting; any failure
                // returns the input.
                return CoreGlobals.Decrypt(sv.Substring(1, sv.Length - 2));
            }
            catch { }

            return value;
        }

        protected static bool IsEncrypted(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;

            try
            {
                // Text that is not valid Base64 throws inside the try block and counts as not
                // encrypted.
                var sv = Encoding.UTF8.GetString(Convert.FromBase64String(value));
                if (sv.StartsWith("·") && sv.EndsWith("·"))
                {
                    return true;
                }
            }
            catch { }

            return false;
        }

        #endregion

        #region [ Format Methods ]

        /// <summary>
        /// Yields a Xml serialized Uri.
        /// </summary>
        /// <returns></returns>
        public virtual string ToXml()
        {
            // Serialized with the runtime type rather than UriBase, so a derived instance is
            // written as its own type; its text travels in the Uri property.
            return BaseGlobals.ConvertToXml(this, GetType());
        }

        /// <summary>
        /// Sets the Uri from Xml serialized text.
        /// </summary>
        /// <param name="xml"></param>
        public virtual void FromXml(string xml)
        {
            // The text is read as this instance's own type and applied through SetUri, so a
            // read-only instance ignores it and the format of this instance decides the fragment
            // count.
            SetUri(((UriBase)BaseGlobals.ConvertFromXml(xml, GetType())).GetUri());
        }

        /// <summary>
        /// Yields a Json serialized Uri.
        /// </summary>
        /// <returns></returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Sets the Uri from Json serialized text.
        /// </summary>
        /// <param name="json"></param>
        public virtual void FromJson(string json)
        {
            // Only the text form of the parsed object is used. Its flags, defaults and Tag are not
            // copied into this instance.
            SetUri(((UriBase)BaseGlobals.ConvertFromJson(json, GetType())).GetUri());
        }

        /// <summary>
        /// Yields a string representation of this Uri.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Includes parameters and, through GetUri, runs Validate, so calling it can fill blank
            // fragments.
            return GetUri();
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// The unique identifier.
        /// </summary>
        [XmlIgnore]
        public virtual int Id
        {
            // In this class the id is 0 and assignments are discarded; derived types may override
            // both accessors.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// The Uri as text.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Uri
        {
            // The only data member. Serializers read and write the whole text through GetUri and
            // SetUri, so a read-only instance ignores an incoming value.
            get { return GetUri(); }
            set { SetUri(value); }
        }

        /// <summary>
        /// A user-defined object associated with the Uri.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Determines whether all path fragments have values.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                Validate();

                for (var i = 0; i < _Fragments.Length; i++)
                {
                    if (string.IsNullOrWhiteSpace(_Fragments[i])) return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Determines whether the Uri may be changed.
        /// </summary>
        [XmlIgnore]
        public bool IsReadOnly
        {
            get
            {
                return _Flags.HasFlag(URI_ISREADONLY);
            }
            protected internal set
            {
                // Sets or clears bit 1 without touching the other flags. Only this class, derived
                // types and the same assembly can change it.
                _Flags = value ? _Flags | URI_ISREADONLY : _Flags & ~URI_ISREADONLY;
            }
        }

        /// <summary>
        /// The number of path fragments.
        /// </summary>
        [XmlIgnore]
        protected internal int MaxFragments
        {
            // Equals the length of the defaults given to SetUriFormat.
            get { return _Fragments.Length; }
        }

        /// <summary>
        /// The Uri prefix schema including the delimiter.
        /// </summary>
        [XmlIgnore]
        protected internal string Prefix
        {
            get
            {
                return _Prefix;
            }
            set
            {
                if (string.CompareOrdinal(_Prefix, value) == 0) return;

                value = Strings.Replace(GetPrefix(value), Strings.Space(1), string.Empty, 1, -1, false);

                if (string.IsNullOrWhiteSpace(value))
                {
                    value = URI_SCHEME;
                }

                _Prefix = value + PREFIX_DELIMITER;
            }
        }

        #endregion

        #region [ Instance Methods ]

        /// <summary>
        /// Yields the Uri including its parameters.
        /// </summary>
        /// <returns></returns>
        public virtual string GetUri()
        {
            return GetUri(true);
        }

        /// <summary>
        /// Yields the Uri with or without its parameters.
        /// </summary>
        /// <param name="includeParameters"></param>
        /// <returns></returns>
        public virtual string GetUri(bool includeParameters)
        {
            // Not read-only: blank fragments are filled from the defaults before joining, unless
            // the instance is read-only.
            Validate();

            var uri = _Prefix;

            if (_Flags.HasFlag(URI_SKIPMISSING))
            {
                uri += _Fragments.Join('/', StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                uri += _Fragments.Join('/');

                while (uri.Length > _Prefix.Length && uri[uri.Length - 1] == '/') uri = uri.Remove(uri.Length - 1);
            }

            if (includeParameters && HasParameters())
            {
                // Parameters are appended in their stored form, escaped and sorted when the flags
                // ask for it.
                uri = uri + COMPONENT_SEPARATOR + GetParameters();
            }

            return uri;
        }

        /// <summary>
        /// Sets the path fragments and parameters from text.
        /// </summary>
        /// <param name="uri"></param>
        public virtual void SetUri(string uri)
        {
            // A read-only instance keeps its value. Otherwise the old fragments and all parameters
            // are discarded first, so blank text leaves the instance at its defaults.
            if (IsReadOnly) return;

            Reset();

            if (string.IsNullOrWhiteSpace(uri)) return;

            StripComponents(uri, out var sv, out var ps);

            var fragments = StripFragments(sv).Split(FRAGMENT_DELIMITER);

            var i = 0;
            // Fragments fill slots from the left; text with fewer fragments leaves the remaining
            // slots at their defaults.
            for (; i < fragments.Length && i < _Fragments.Length; i++)
            {
                _Fragments[i] = fragments[i];
            }

            if (_Flags.HasFlag(URI_LFISPATH) && fragments.Length > _Fragments.Length)
            {
                for (i = _Fragments.Length; i < fragments.Length; i++)
                {
                    _Fragments[_Fragments.Length - 1] += FRAGMENT_DELIMITER + fragments[i];
                }
            }

            // Parameters are stored as given, because the text already carries any escaping.
            // Empty values are not stored.
            foreach (var item in ps.Split(PARAMETER_DELIMITER))
            {
                // Items without '=', or with '=' first, are skipped; a later item for the same key
                // overwrites an earlier one.
                var n = item.IndexOf(PARAMVALUE_SEPARATOR);
                if (n <= 0) continue;

                var value = item.Substring(n + 1);
                if (string.IsNullOrEmpty(value)) RemoveParameter(item.Substring(0, n));
                else Parameters[item.Substring(0, n)] = value;
            }
            Validate();
        }

        /// <summary>
        /// Determines whether the Uri equals the text value ignoring case.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public bool Equals(string uri)
        {
            // An overload for strings, not an override of Equals(object). The comparison includes
            // parameters and is ordinal, ignoring case.
            return string.Compare(GetUri(), uri, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Replaces missing path fragments with their defaults.
        /// </summary>
        public virtual void Validate()
        {
            // Read-only instances are never changed, so their blank slots stay blank.
            if (IsReadOnly) return;

            for (var i = 0; i < _Fragments.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(_Fragments[i]))
                {
                    // Whitespace-only slots also count as blank and are replaced.
                    _Fragments[i] = _Defaults[i];
                }
            }
        }

        /// <summary>
        /// Restores the default path fragments and clears the parameters.
        /// </summary>
        public virtual void Reset()
        {
            // Does nothing on a read-only instance.
            if (IsReadOnly) return;

            for (var i = 0; i < _Fragments.Length; i++)
            {
                _Fragments[i] = _Defaults[i];
            }

            // Drops the dictionary itself rather than clearing it; Parameters creates a new one on
            // the next write.
            _Parameters = null;
        }

        /// <summary>
        /// Sets a path fragment.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected internal void SetFragment(int index, string value)
        {
            if (IsReadOnly) return;

            // Null is stored as an empty string, which Validate later replaces with the default.
            if (value == null) value = string.Empty;

            // The index must lie from 0 to MaxFragments - 1, or the array access throws
            // IndexOutOfRangeException. With the flag set, escaping keeps a value such as "a/b"
            // from splitting into two fragments in GetUri output.
            _Fragments[index] = _Flags.HasFlag(URI_ESCAPEFRAGMENTS) ? Escape(value) : value;
        }

        /// <summary>
        /// Gets a path fragment.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected internal string GetFragment(int index)
        {
            // Unescapes on read when the flag is set, so values stored through SetFragment come
            // back as given. The same index rule applies.
            return _Flags.HasFlag(URI_ESCAPEFRAGMENTS) ? Unescape(_Fragments[index]) : _Fragments[index];
        }

        /// <summary>
        /// Sets the prefix, flags and default path fragments.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="flags"></param>
        /// <param name="defaults"></param>
        protected internal void SetUriFormat(string prefix, int flags, params string[] defaults)
        {
            // Order matters: the prefix is normalized, the fragment array is sized to the
            // defaults, and Reset copies the defaults while _Flags still holds its previous value.
            // Only then are the new flags stored, so a read-only flag passed to the constructor
            // does not stop the initial copy.
            Prefix = prefix;
            // Null or empty defaults become a single slot with a null default; a given array is
            // stored without copying.
            _Defaults = defaults == null || defaults.Length == 0 ? new string[1] : defaults;
            _Fragments = new string[_Defaults.Length];
            Reset();
            _Flags = flags;
        }

        #endregion

        #region [ Gdmx Methods ]

        /// <summary>
        /// The format picks a predicate table from GetGdmxDelegates; a format without a table
        /// accepts nothing.
        /// </summary>
        public static IEnumerable<string> GetGdmxUris(IEnumerable<string> uris, TransformFormat format)
        {
            return GetUris(uris, GetGdmxDelegates(format));
        }

        /// <summary>
        /// A one-element array through AreGdmxUris: true when the text matches any predicate of the
        /// format.
        /// </summary>
        public static bool IsGdmxUri(string uri, TransformFormat format)
        {
            return AreGdmxUris(new string[] { uri }, format);
        }

        public static bool AreGdmxUris(IEnumerable<string> uris, TransformFormat format)
        {
            return AreUris(uris, GetGdmxDelegates(format));
        }

        public static bool ContainsGdmxUris(IEnumerable<string> uris, TransformFormat format)
        {
            return ContainsUris(uris, GetGdmxDelegates(format));
        }

        protected internal static Func<string, bool>[] GetGdmxDelegates(TransformFormat format)
        {
            // Each call builds a new array. GDMXGD21 lists thirteen kinds, and several formats
            // share a table: GDMXGD34 to GDMXGD36 use models, GDMXGD26 and GDMXGD26A use curve
            // definitions, and GDMXGD27 and GDMXGD27A use rule packages. Unlisted formats get an
            // empty array.
            switch (format)
            {
                case TransformFormat.GDMXGD21:
                    return new Func<string, bool>[]
                    {
                        IsMetaTypeUri, IsTemplateUri, IsGroupUri, IsFormulaUri, IsQualityCheckUri, IsDataSupplierUri, IsDataContentUri,
                        IsDataOutputFileUri, IsDataContentFileUri, IsDataContentSetUri, IsDataPackageUri, IsDatasetPackageUri, IsDataSubscriptionUri
                    };
                case TransformFormat.GDMXGD41:
                    return new Func<string, bool>[] { IsSecurityUri };
                case TransformFormat.GDMXGD23:
                    return new Func<string, bool>[] { IsQueryUri };
                case TransformFormat.Batch:
                    return new Func<string, bool>[] { IsDataSupplierUri };
                case TransformFormat.GDMXGD34:
                case TransformFormat.GDMXGD35:
                case TransformFormat.GDMXGD36:
                    return new Func<string, bool>[] { IsModelUri };
                case TransformFormat.GDMXGD25:
                    return new Func<string, bool>[] { IsWorkflowUri, IsJobUri };
                case TransformFormat.GDMXGD26:
                case TransformFormat.GDMXGD26A:
                    return new Func<string, bool>[] { IsCurveDefinitionUri };
                case TransformFormat.GDMXGD27:
                case TransformFormat.GDMXGD27A:
                    return new Func<string, bool>[] { IsRulePackageUri };
                case TransformFormat.GDMXGD28:
                    return new Func<string, bool>[] { IsMatrixDefinitionUri };
                case TransformFormat.GDMXGD45:
                    return new Func<string, bool>[] { IsScriptUri };
                case TransformFormat.GDMXGD46:
                    return new Func<string, bool>[] { IsShapeDefinitionUri };
                case TransformFormat.GDMXGD50:
                    return new Func<string, bool>[] { IsCurveGroupUri };
                case TransformFormat.GDMXGDAPP:
                    return new Func<string, bool>[] { IsWorkspaceUri, IsDataChartUri, IsActionScriptUri };
                default:
                    return new Func<string, bool>[] { };
            }
        }

        #endregion

        #region [ QualityCheck Methods ]

        /// <summary>
        /// Every family below follows one pattern. Get filters with GetUris, keeping texts that
        /// match and dropping case-insensitive duplicates. Are needs a non-empty input in which
        /// every text matches. Contains needs at least one match.
        /// </summary>
        public static IEnumerable<string> GetQualityCheckUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsQualityCheckUri);
        }

        public static bool AreQualityCheckUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsQualityCheckUri);
        }

        public static bool ContainsQualityCheckUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsQualityCheckUri);
        }

        public static IEnumerable<string> GetAlertUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsAlertUri);
        }

        public static bool AreAlertUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsAlertUri);
        }

        public static bool ContainsAlertUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsAlertUri);
        }

        public static IEnumerable<string> GetDerivationUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDerivationUri);
        }

        public static bool AreDerivationUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDerivationUri);
        }

        public static bool ContainsDerivationUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDerivationUri);
        }

        public static IEnumerable<string> GetIntegrationUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsIntegrationUri);
        }

        public static bool AreIntegrationUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsIntegrationUri);
        }

        public static bool ContainsIntegrationUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsIntegrationUri);
        }

        public static IEnumerable<string> GetMultiSourceCheckUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsMultiSourceCheckUri);
        }

        public static bool AreMultiSourceCheckUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsMultiSourceCheckUri);
        }

        public static bool ContainsMultiSourceCheckUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsMultiSourceCheckUri);
        }

        public static IEnumerable<string> GetPostUpdatePropertyCheckUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsPostUpdatePropertyCheckUri);
        }

        public static bool ArePostUpdatePropertyCheckUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsPostUpdatePropertyCheckUri);
        }

        public static bool ContainsPostUpdatePropertyCheckUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsPostUpdatePropertyCheckUri);
        }

        public static IEnumerable<string> GetPreUpdatePropertyCheckUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsPreUpdatePropertyCheckUri);
        }

        public static bool ArePreUpdatePropertyCheckUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsPreUpdatePropertyCheckUri);
        }

        public static bool ContainsPreUpdatePropertyCheckUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsPreUpdatePropertyCheckUri);
        }

        public static IEnumerable<string> GetPostUpdateCheckUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsPostUpdateCheckUri);
        }

        public static bool ArePostUpdateCheckUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsPostUpdateCheckUri);
        }

        public static bool ContainsPostUpdateCheckUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsPostUpdateCheckUri);
        }

        public static IEnumerable<string> GetPreUpdateCheckUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsPreUpdateCheckUri);
        }

        public static bool ArePreUpdateCheckUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsPreUpdateCheckUri);
        }

        public static bool ContainsPreUpdateCheckUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsPreUpdateCheckUri);
        }

        public static IEnumerable<string> GetManualCheckUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsManualCheckUri);
        }

        public static bool AreManualCheckUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsManualCheckUri);
        }

        public static bool ContainsManualCheckUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsManualCheckUri);
        }

        /// <summary>
        /// Only the listed types map to their own scheme; any other value builds a "qualitycheck"
        /// Uri.
        /// </summary>
        public static string GetUri(QualityCheckType type, params string[] fragments)
        {
            switch (type)
            {
                case QualityCheckType.PreUpdate:
                    return GetUri("preupdatecheck", fragments);
                case QualityCheckType.PostUpdate:
                    return GetUri("postupdatecheck", fragments);
                case QualityCheckType.Integration:
                    return GetUri("integration", fragments);
                case QualityCheckType.Derivation:
                    return GetUri("derivation", fragments);
                case QualityCheckType.Alert:
                    return GetUri("alert", fragments);
                case QualityCheckType.MultiSource:
                    return GetUri("multisourcecheck", fragments);
                case QualityCheckType.PreUpdateProperty:
                    return GetUri("preupdatepropertycheck", fragments);
                case QualityCheckType.PostUpdateProperty:
                    return GetUri("postupdatepropertycheck", fragments);
                case QualityCheckType.Manual:
                    return GetUri("manualcheck", fragments);
                default:
                    return GetUri("qualitycheck", fragments);
            }
        }

        public static bool IsQualityCheckUri(string uri)
        {
            // True for the generic "qualitycheck" scheme and the nine specific check schemes. The
            // "qualitytask" and "datastatus" kinds are separate and not included.
            return IsUri(uri, "qualitycheck") || IsPreUpdateCheckUri(uri) || IsPostUpdateCheckUri(uri) || IsPostUpdatePropertyCheckUri(uri) ||
                IsPreUpdatePropertyCheckUri(uri) || IsDerivationUri(uri) || IsMultiSourceCheckUri(uri) || IsAlertUri(uri) ||
                IsIntegrationUri(uri) || IsManualCheckUri(uri);
        }

        public static bool IsAlertUri(string uri)
        {
            return IsUri(uri, "alert");
        }

        public static bool IsIntegrationUri(string uri)
        {
            return IsUri(uri, "integration");
        }

        public static bool IsDerivationUri(string uri)
        {
            return IsUri(uri, "derivation");
        }

        public static bool IsPostUpdateCheckUri(string uri)
        {
            return IsUri(uri, "postupdatecheck");
        }

        public static bool IsMultiSourceCheckUri(string uri)
        {
            return IsUri(uri, "multisourcecheck");
        }

        public static bool IsPostUpdatePropertyCheckUri(string uri)
        {
            return IsUri(uri, "postupdatepropertycheck");
        }

        public static bool IsPreUpdatePropertyCheckUri(string uri)
        {
            return IsUri(uri, "preupdatepropertycheck");
        }

        public static bool IsPreUpdateCheckUri(string uri)
        {
            return IsUri(uri, "preupdatecheck");
        }

        public static bool IsManualCheckUri(string uri)
        {
            return IsUri(uri, "manualcheck");
        }

        public static bool IsQualityTaskUri(string uri)
        {
            return IsUri(uri, "qualitytask");
        }

        public static bool IsDataStatusUri(string uri)
        {
            return IsUri(uri, "datastatus");
        }

        #endregion

        #region [ Builder Methods ]

        public static IEnumerable<string> GetRulePackageUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsRulePackageUri);
        }

        public static bool AreRulePackageUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsRulePackageUri);
        }

        public static bool ContainsRulePackageUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsRulePackageUri);
        }

        public static IEnumerable<string> GetRuleExpanderUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsRuleExpanderUri);
        }

        public static bool AreRuleExpanderUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsRuleExpanderUri);
        }

        public static bool ContainsRuleExpanderUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsRuleExpanderUri);
        }

        public static IEnumerable<string> GetCurveDefinitionUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsCurveDefinitionUri);
        }

        public static bool AreCurveDefinitionUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsCurveDefinitionUri);
        }

        public static bool ContainsCurveDefinitionUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsCurveDefinitionUri);
        }

        public static IEnumerable<string> GetCurveFolderUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsCurveFolderUri);
        }

        public static bool AreCurveFolderUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsCurveFolderUri);
        }

        public static bool ContainsCurveFolderUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsCurveFolderUri);
        }

        public static IEnumerable<string> GetCurveGroupUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsCurveGroupUri);
        }

        public static bool AreCurveGroupUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsCurveGroupUri);
        }

        public static bool ContainsCurveGroupUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsCurveGroupUri);
        }

        public static IEnumerable<string> GetMatrixDefinitionUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsMatrixDefinitionUri);
        }

        public static bool AreMatrixDefinitionUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsMatrixDefinitionUri);
        }

        public static bool ContainsMatrixDefinitionUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsMatrixDefinitionUri);
        }

        public static IEnumerable<string> GetWorkflowUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsWorkflowUri);
        }

        public static bool AreWorkflowUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsWorkflowUri);
        }

        public static bool ContainsWorkflowUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsWorkflowUri);
        }

        public static IEnumerable<string> GetJobUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsJobUri);
        }

        public static bool AreJobUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsJobUri);
        }

        public static bool ContainsJobUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsJobUri);
        }

        public static IEnumerable<string> GetQueryUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsQueryUri);
        }

        public static bool AreQueryUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsQueryUri);
        }

        public static bool ContainsQueryUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsQueryUri);
        }

        public static bool IsRulePackageUri(string uri)
        {
            return IsUri(uri, "rule");
        }

        public static bool IsRuleExpanderUri(string uri)
        {
            return IsUri(uri, "ruleexpander");
        }

        public static bool IsScriptUri(string uri)
        {
            return IsUri(uri, "script");
        }

        public static bool IsCurveUri(string uri)
        {
            return IsUri(uri, "curve");
        }

        public static bool IsShapeUri(string uri)
        {
            return IsUri(uri, "shape");
        }

        public static bool IsCurveFolderUri(string uri)
        {
            return IsUri(uri, "curvefolder");
        }

        public static bool IsCurveGroupUri(string uri)
        {
            return IsUri(uri, "curvegroup");
        }

        public static bool IsCurveDefinitionUri(string uri)
        {
            return IsUri(uri, "curvedefinition");
        }

        public static bool IsShapeDefinitionUri(string uri)
        {
            return IsUri(uri, "shapedefinition");
        }

        public static bool IsMatrixDefinitionUri(string uri)
        {
            return IsUri(uri, "matrixdefinition");
        }

        public static bool IsWorkflowUri(string uri)
        {
            return IsUri(uri, "workflow");
        }

        public static bool IsJobUri(string uri)
        {
            return IsUri(uri, "job");
        }

        public static bool IsDeploymentUri(string uri)
        {
            return IsUri(uri, "deployment");
        }

        public static bool IsQueryUri(string uri)
        {
            return IsUri(uri, "query");
        }

        #endregion

        #region [ Model Methods ]

        public static IEnumerable<string> GetModelUris(IEnumerable<string> uris)
        {
            // Aliases count as models unless skipAlias is true.
            return GetModelUris(uris, false);
        }

        public static IEnumerable<string> GetModelUris(IEnumerable<string> uris, bool skipAlias)
        {
            // The duplicate test runs before the kind test, so a value that is not a model still
            // takes its spot. Duplicates are dropped ignoring case.
            return uris.Distinct(StringComparer.OrdinalIgnoreCase).Where(uri => IsModelUri(uri) || !skipAlias && IsAliasUri(uri));
        }

        public static bool AreModelUris(IEnumerable<string> uris)
        {
            return AreModelUris(uris, false);
        }

        public static bool AreModelUris(IEnumerable<string> uris, bool skipAlias)
        {
            var lst = uris.AsArray();
            // Empty input gives false, matching the rule of AreUris.
            if (lst.Length == 0) return false;

            return skipAlias ? lst.All(IsModelUri) : lst.All(uri => IsModelUri(uri) || IsAliasUri(uri));
        }

        public static bool ContainsModelUris(IEnumerable<string> uris)
        {
            return ContainsModelUris(uris, false);
        }

        public static bool ContainsModelUris(IEnumerable<string> uris, bool skipAlias)
        {
            // && binds tighter than ||, so an alias counts only when skipAlias is false.
            return uris.Any(uri => IsModelUri(uri) || !skipAlias && IsAliasUri(uri));
        }

        public static IEnumerable<string> GetFormulaUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsFormulaUri);
        }

        public static bool AreFormulaUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsFormulaUri);
        }

        public static bool ContainsFormulaUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsFormulaUri);
        }

        public static IEnumerable<string> GetGroupUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsGroupUri);
        }

        public static bool AreGroupUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsGroupUri);
        }

        public static bool ContainsGroupUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsGroupUri);
        }

        public static IEnumerable<string> GetAliasUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsAliasUri);
        }

        public static bool AreAliasUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsAliasUri);
        }

        public static bool ContainsAliasUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsAliasUri);
        }

        public static bool IsModelUri(string uri)
        {
            return IsUri(uri, "model");
        }

        public static bool IsModelLinkUri(string uri)
        {
            return IsUri(uri, "modellink");
        }

        public static bool IsAliasUri(string uri)
        {
            return IsUri(uri, "alias");
        }

        public static bool IsModelOrAliasUri(string uri)
        {
            return IsModelUri(uri) || IsAliasUri(uri);
        }

        public static bool IsGroupUri(string uri)
        {
            return IsUri(uri, "group");
        }

        public static bool IsGroupCodeUri(string uri)
        {
            return IsUri(uri, "groupcode");
        }

        public static bool IsIdentityUri(string uri)
        {
            return IsUri(uri, "identity");
        }

        public static bool IsFormulaUri(string uri)
        {
            return IsUri(uri, "formula");
        }

        #endregion

        #region [ MetaType Methods ]

        public static MetaType QueryMetaTypeUris(IEnumerable<string> uris)
        {
            var rs = MetaType.None;

            foreach (var uri in uris)
            {
                if (IsAccessorUri(uri)) rs |= MetaType.AccessTypes;
                else if (IsDataTypeUri(uri)) rs |= MetaType.DataTypes;
                else if (IsModelTypeUri(uri)) rs |= MetaType.ModelTypes;
                else if (IsGroupTypeUri(uri)) rs |= MetaType.GroupTypes;
                else if (IsEventTypeUri(uri)) rs |= MetaType.EventTypes;
                else if (IsIdentityTypeUri(uri)) rs |= MetaType.IdentityTypes;
                else if (IsTemplateUri(uri)) rs |= MetaType.Templates;
                else if (IsCalendarTypeUri(uri)) rs |= MetaType.CalendarTypes;
                else if (IsLinkTypeUri(uri)) rs |= MetaType.LinkTypes;
                else if (IsReasonTypeUri(uri)) rs |= MetaType.ReasonTypes;
                else if (IsTimeZoneTypeUri(uri)) rs |= MetaType.TimeZoneTypes;
                else if (IsNotificationEventUri(uri)) rs |= MetaType.NotificationEvents;
                else if (IsNotificationAlertUri(uri)) rs |= MetaType.NotificationAlerts;
                else if (IsTransformUri(uri)) rs |= MetaType.Transforms;
                else if (IsUnitUri(uri)) rs |= MetaType.Units;
                else if (IsDataSupplierUri(uri)) rs |= MetaType.DataSuppliers;
                else if (IsDataPackageUri(uri)) rs |= MetaType.DataPackages;
                else if (IsDataSubscriptionUri(uri)) rs |= MetaType.DataSubscriptions;
                else if (IsDataOutputFileUri(uri)) rs |= MetaType.DataOutputFiles;
            }

            return rs;
        }

        public static IEnumerable<string> GetMetaTypeUris(IEnumerable<string> uris)
        {
            // The flag set names neither Templates nor AccessTypes, and GetMetaTypeDelegates adds
            // no accessor test for any flag.
            return GetUris(uris, GetMetaTypeDelegates(MetaType.DataTypes | MetaType.GroupTypes | MetaType.ModelTypes | MetaType.IdentityTypes |
                MetaType.EventTypes | MetaType.EventStatusTypes | MetaType.CalendarTypes | MetaType.Units | MetaType.Transforms |
                MetaType.NotificationEvents | MetaType.DataSuppliers | MetaType.DataPackages | MetaType.LinkTypes | MetaType.DataSubscriptions |
                MetaType.DataOutputFiles | MetaType.ReasonTypes | MetaType.TimeZoneTypes | MetaType.NotificationAlerts));
        }

        public static IEnumerable<string> GetMetaTypeUris(MetaType type, IEnumerable<string> uris)
        {
            // Only the kinds whose flags are set in type are accepted.
            return GetUris(uris, GetMetaTypeDelegates(type));
        }

        public static bool AreMetaTypeUris(IEnumerable<string> uris)
        {
            return AreUris(uris, GetMetaTypeDelegates(MetaType.DataTypes | MetaType.GroupTypes | MetaType.ModelTypes | MetaType.IdentityTypes |
                MetaType.EventTypes | MetaType.EventStatusTypes | MetaType.CalendarTypes | MetaType.Units | MetaType.Transforms |
                MetaType.NotificationEvents | MetaType.DataSuppliers | MetaType.DataPackages | MetaType.LinkTypes | MetaType.DataSubscriptions |
                MetaType.DataOutputFiles | MetaType.ReasonTypes | MetaType.TimeZoneTypes | MetaType.NotificationAlerts));
        }

        public static bool ContainsMetaTypeUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, GetMetaTypeDelegates(MetaType.DataTypes | MetaType.GroupTypes | MetaType.ModelTypes | MetaType.IdentityTypes |
                MetaType.EventTypes | MetaType.EventStatusTypes | MetaType.CalendarTypes | MetaType.Units | MetaType.Transforms |
                MetaType.NotificationEvents | MetaType.DataSuppliers | MetaType.DataPackages | MetaType.LinkTypes | MetaType.DataSubscriptions |
                MetaType.DataOutputFiles | MetaType.ReasonTypes | MetaType.TimeZoneTypes | MetaType.NotificationAlerts));
        }

        public static IEnumerable<string> GetTemplateUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsTemplateUri);
        }

        public static bool AreTemplateUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsTemplateUri);
        }

        public static bool ContainsTemplateUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsTemplateUri);
        }

        public static IEnumerable<string> GetDataTypeUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDataTypeUri);
        }

        public static bool AreDataTypeUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDataTypeUri);
        }

        public static bool ContainsDataTypeUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDataTypeUri);
        }

        public static IEnumerable<string> GetModelTypeUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsModelTypeUri);
        }

        public static bool AreModelTypeUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsModelTypeUri);
        }

        public static bool ContainsModelTypeUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsModelTypeUri);
        }

        public static IEnumerable<string> GetGroupTypeUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsGroupTypeUri);
        }

        public static bool AreGroupTypeUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsGroupTypeUri);
        }

        public static bool ContainsGroupTypeUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsGroupTypeUri);
        }

        public static IEnumerable<string> GetEventTypeUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsEventTypeUri);
        }

        public static bool AreEventTypeUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsEventTypeUri);
        }

        public static bool ContainsEventTypeUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsEventTypeUri);
        }

        public static IEnumerable<string> GetIdentityTypeUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsIdentityTypeUri);
        }

        public static bool AreIdentityTypeUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsIdentityTypeUri);
        }

        public static bool ContainsIdentityTypeUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsIdentityTypeUri);
        }

        public static IEnumerable<string> GetCalendarTypeUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsCalendarTypeUri);
        }

        public static bool AreCalendarTypeUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsCalendarTypeUri);
        }

        public static bool ContainsCalendarTypeUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsCalendarTypeUri);
        }

        public static IEnumerable<string> GetTimeZoneTypeUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsTimeZoneTypeUri);
        }

        public static bool AreTimeZoneTypeUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsTimeZoneTypeUri);
        }

        public static bool ContainsTimeZoneTypeUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsTimeZoneTypeUri);
        }

        public static IEnumerable<string> GetReasonTypeUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsReasonTypeUri);
        }

        public static bool AreReasonTypeUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsReasonTypeUri);
        }

        public static bool ContainsReasonTypeUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsReasonTypeUri);
        }

        public static IEnumerable<string> GetLinkTypeUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsLinkTypeUri);
        }

        public static bool AreLinkTypeUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsLinkTypeUri);
        }

        public static bool ContainsLinkTypeUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsLinkTypeUri);
        }

        public static IEnumerable<string> GetNotificationEventUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsNotificationEventUri);
        }

        public static bool AreNotificationEventUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsNotificationEventUri);
        }

        public static bool ContainsNotificationEventUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsNotificationEventUri);
        }

        public static IEnumerable<string> GetUnitUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsUnitUri);
        }

        public static bool AreUnitUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsUnitUri);
        }

        public static bool ContainsUnitUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsUnitUri);
        }

        public static IEnumerable<string> GetTransformUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsTransformUri);
        }

        public static bool AreTransformUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsTransformUri);
        }

        public static bool ContainsTransformUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsTransformUri);
        }

        public static IEnumerable<string> GetAccessorUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsAccessorUri);
        }

        public static bool AreAccessorUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsAccessorUri);
        }

        public static bool ContainsAccessorUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsAccessorUri);
        }

        public static IEnumerable<string> GetDataSupplierUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDataSupplierUri);
        }

        public static bool AreDataSupplierUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDataSupplierUri);
        }

        public static bool ContainsDataSupplierUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDataSupplierUri);
        }

        public static IEnumerable<string> GetDataPackageUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDataPackageUri);
        }

        public static bool AreDataPackageUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDataPackageUri);
        }

        public static bool ContainsDataPackageUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDataPackageUri);
        }

        public static IEnumerable<string> GetDataContentUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDataContentUri);
        }

        public static bool AreDataContentUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDataContentUri);
        }

        public static bool ContainsDataContentUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDataContentUri);
        }

        public static IEnumerable<string> GetDataContentSetUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDataContentSetUri);
        }

        public static bool AreDataContentSetUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDataContentSetUri);
        }

        public static bool ContainsDataContentSetUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDataContentSetUri);
        }

        public static IEnumerable<string> GetDataContentFileUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDataContentFileUri);
        }

        public static bool AreDataContentFileUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDataContentFileUri);
        }

        public static bool ContainsDataContentFileUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDataContentFileUri);
        }

        public static IEnumerable<string> GetDatasetPackageUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDatasetPackageUri);
        }

        public static bool AreDatasetPackageUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDatasetPackageUri);
        }

        public static bool ContainsDatasetPackageUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDatasetPackageUri);
        }

        public static IEnumerable<string> GetDataSubscriptionUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDataSubscriptionUri);
        }

        public static bool AreDataSubscriptionUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDataSubscriptionUri);
        }

        public static bool ContainsDataSubscriptionUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDataSubscriptionUri);
        }

        public static IEnumerable<string> GetDataOutputFileUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDataOutputFileUri);
        }

        public static bool AreDataOutputFileUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDataOutputFileUri);
        }

        public static bool ContainsDataOutputFileUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDataOutputFileUri);
        }

        protected internal static Func<string, bool>[] GetMetaTypeDelegates()
        {
            // MetaType.All selects every entry of the table.
            return GetMetaTypeDelegates(MetaType.All);
        }

        protected internal static Func<string, bool>[] GetMetaTypeDelegates(MetaType type)
        {
            // A HashSet keeps each predicate once. EventTypes and EventStatusTypes share
            // IsEventTypeUri, and Templates and TemplateViews share IsTemplateUri.
            var hs = new HashSet<Func<string, bool>>();

            if (type.HasFlag(MetaType.DataTypes)) hs.Add(IsDataTypeUri);
            if (type.HasFlag(MetaType.GroupTypes)) hs.Add(IsGroupTypeUri);
            if (type.HasFlag(MetaType.ModelTypes)) hs.Add(IsModelTypeUri);
            if (type.HasFlag(MetaType.IdentityTypes)) hs.Add(IsIdentityTypeUri);
            // The mask test lets either bit of the pair add the predicate, whereas HasFlag on the
            // combined value would need both.
            if ((type & (MetaType.EventTypes | MetaType.EventStatusTypes)) != 0) hs.Add(IsEventTypeUri);
            if (type.HasFlag(MetaType.CalendarTypes)) hs.Add(IsCalendarTypeUri);
            if (type.HasFlag(MetaType.LinkTypes)) hs.Add(IsLinkTypeUri);
            if (type.HasFlag(MetaType.ReasonTypes)) hs.Add(IsReasonTypeUri);
            if (type.HasFlag(MetaType.TimeZoneTypes)) hs.Add(IsTimeZoneTypeUri);
            if (type.HasFlag(MetaType.NotificationEvents)) hs.Add(IsNotificationEventUri);
            if (type.HasFlag(MetaType.NotificationAlerts)) hs.Add(IsNotificationAlertUri);
            if ((type & (MetaType.Templates | MetaType.TemplateViews)) != 0) hs.Add(IsTemplateUri);
            if (type.HasFlag(MetaType.Transforms)) hs.Add(IsTransformUri);
            if (type.HasFlag(MetaType.Units)) hs.Add(IsUnitUri);
            if (type.HasFlag(MetaType.DataSuppliers)) hs.Add(IsDataSupplierUri);
            if (type.HasFlag(MetaType.DataPackages)) hs.Add(IsDataPackageUri);
            if (type.HasFlag(MetaType.DataSubscriptions)) hs.Add(IsDataSubscriptionUri);
            if (type.HasFlag(MetaType.DataOutputFiles)) hs.Add(IsDataOutputFileUri);

            return hs.ToArray();
        }

        public static string GetUri(MetaType type, params string[] fragments)
        {
            // Matches exact single values. A combined flag value or None falls through to the
            // "uri" scheme.
            switch (type)
            {
                case MetaType.AccessTypes:
                    return GetUri("accessor", fragments);
                case MetaType.DataTypes:
                    return GetUri("datatype", fragments);
                case MetaType.GroupTypes:
                    return GetUri("grouptype", fragments);
                case MetaType.ModelTypes:
                    return GetUri("modeltype", fragments);
                case MetaType.EventTypes:
                    return GetUri("eventtype", fragments);
                case MetaType.IdentityTypes:
                    return GetUri("identitytype", fragments);
                case MetaType.CalendarTypes:
                    return GetUri("calendartype", fragments);
                case MetaType.LinkTypes:
                    return GetUri("linktype", fragments);
                case MetaType.ReasonTypes:
                    return GetUri("reasontype", fragments);
                case MetaType.TimeZoneTypes:
                    return GetUri("timezonetype", fragments);
                case MetaType.NotificationEvents:
                    return GetUri("notificationevent", fragments);
                case MetaType.NotificationAlerts:
                    return GetUri("notificationalert", fragments);
                case MetaType.Transforms:
                    return GetUri("transform", fragments);
                case MetaType.Units:
                    return GetUri("unit", fragments);
                case MetaType.DataSuppliers:
                    return GetUri("datasupplier", fragments);
                case MetaType.DataPackages:
                    return GetUri("datapackage", fragments);
                case MetaType.DataSubscriptions:
                    return GetUri("datasubscription", fragments);
                case MetaType.DataOutputFiles:
                    return GetUri("dataoutputfile", fragments);
                case MetaType.Templates:
                case MetaType.TemplateViews:
                    return GetUri("template", fragments);
                default:
                    return GetUri(URI_SCHEME, fragments);
            }
        }

        public static bool IsMetaTypeUri(string uri)
        {
            // Uses the same fixed flag set as GetMetaTypeUris, so the same kinds count.
            return IsUri(uri, GetMetaTypeDelegates(MetaType.DataTypes | MetaType.GroupTypes | MetaType.ModelTypes | MetaType.IdentityTypes |
                MetaType.EventTypes | MetaType.EventStatusTypes | MetaType.CalendarTypes | MetaType.Units | MetaType.Transforms |
                MetaType.NotificationEvents | MetaType.DataSuppliers | MetaType.DataPackages | MetaType.LinkTypes | MetaType.DataSubscriptions |
                MetaType.DataOutputFiles | MetaType.ReasonTypes | MetaType.TimeZoneTypes | MetaType.NotificationAlerts));
        }

        public static bool IsDataTypeUri(string uri)
        {
            return IsUri(uri, "datatype");
        }

        public static bool IsModelTypeUri(string uri)
        {
            return IsUri(uri, "modeltype");
        }

        public static bool IsGroupTypeUri(string uri)
        {
            return IsUri(uri, "grouptype");
        }

        public static bool IsIdentityTypeUri(string uri)
        {
            return IsUri(uri, "identitytype");
        }

        public static bool IsEventTypeUri(string uri)
        {
            return IsUri(uri, "eventtype");
        }

        public static bool IsUnitUri(string uri)
        {
            return IsUri(uri, "unit");
        }

        public static bool IsTemplateUri(string uri)
        {
            return IsUri(uri, "template");
        }

        public static bool IsTemplateCodeUri(string uri)
        {
            return IsUri(uri, "templatecode");
        }

        public static bool IsTransformUri(string uri)
        {
            return IsUri(uri, "transform");
        }

        public static bool IsNotificationEventUri(string uri)
        {
            return IsUri(uri, "notificationevent");
        }

        public static bool IsNotificationAlertUri(string uri)
        {
            return IsUri(uri, "notificationalert");
        }

        public static bool IsCalendarTypeUri(string uri)
        {
            return IsUri(uri, "calendartype");
        }

        public static bool IsLinkTypeUri(string uri)
        {
            return IsUri(uri, "linktype");
        }

        public static bool IsReasonTypeUri(string uri)
        {
            return IsUri(uri, "reasontype");
        }

        public static bool IsTimeZoneTypeUri(string uri)
        {
            return IsUri(uri, "timezonetype");
        }

        public static bool IsAccessorUri(string uri)
        {
            return IsUri(uri, "accessor");
        }

        public static bool IsSystemTypeUri(string uri)
        {
            return IsUri(uri, "systemtype");
        }

        public static bool IsDataSupplierUri(string uri)
        {
            return IsUri(uri, "datasupplier");
        }

        public static bool IsDataPackageUri(string uri)
        {
            return IsUri(uri, "datapackage");
        }

        public static bool IsDataContentUri(string uri)
        {
            return IsUri(uri, "datacontent");
        }

        public static bool IsDataContentSetUri(string uri)
        {
            return IsUri(uri, "datacontentset");
        }

        public static bool IsDataContentFileUri(string uri)
        {
            return IsUri(uri, "datacontentfile");
        }

        public static bool IsDatasetPackageUri(string uri)
        {
            return IsUri(uri, "datasetpackage");
        }

        public static bool IsDataSubscriptionUri(string uri)
        {
            return IsUri(uri, "datasubscription");
        }

        public static bool IsDataOutputFileUri(string uri)
        {
            return IsUri(uri, "dataoutputfile");
        }

        #endregion

        #region [ Security Methods ]

        public static SecurityType QuerySecurityUris(IEnumerable<string> uris)
        {
            // The same first-match chain as QueryMetaTypeUris, over six kinds; role and feature
            // Uris add no flag.
            var rs = SecurityType.None;

            foreach (var uri in uris)
            {
                if (IsUserUri(uri)) rs |= SecurityType.Users;
                else if (IsPolicyGroupUri(uri)) rs |= SecurityType.PolicyGroups;
                else if (IsWorkgroupUri(uri)) rs |= SecurityType.Workgroups;
                else if (IsCompanyUri(uri)) rs |= SecurityType.Companies;
                else if (IsSettingUri(uri)) rs |= SecurityType.ServerSettings;
                else if (IsPolicyUri(uri)) rs |= SecurityType.Policies;
            }

            return rs;
        }

        public static IEnumerable<string> GetSecurityUris(IEnumerable<string> uris)
        {
            // AllSecurity picks the kinds here, while the parameterless GetSecurityDelegates uses
            // SecurityType.All.
            return GetUris(uris, GetSecurityDelegates(SecurityType.AllSecurity));
        }

        public static IEnumerable<string> GetSecurityUris(SecurityType kind, IEnumerable<string> uris)
        {
            return GetUris(uris, GetSecurityDelegates(kind));
        }

        public static bool AreSecurityUris(IEnumerable<string> uris)
        {
            return AreUris(uris, GetSecurityDelegates(SecurityType.AllSecurity));
        }

        public static bool ContainsSecurityUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, GetSecurityDelegates(SecurityType.AllSecurity));
        }

        public static IEnumerable<string> GetRoleUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsRoleUri);
        }

        public static bool AreRoleUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsRoleUri);
        }

        public static bool ContainsRoleUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsRoleUri);
        }

        public static IEnumerable<string> GetFeatureUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsFeatureUri);
        }

        public static bool AreFeatureUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsFeatureUri);
        }

        public static bool ContainsFeatureUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsFeatureUri);
        }

        public static IEnumerable<string> GetUserUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsUserUri);
        }

        public static bool AreUserUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsUserUri);
        }

        public static bool ContainsUserUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsUserUri);
        }

        public static IEnumerable<string> GetWorkgroupUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsWorkgroupUri);
        }

        public static bool AreWorkgroupUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsWorkgroupUri);
        }

        public static bool ContainsWorkgroupUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsWorkgroupUri);
        }

        public static IEnumerable<string> GetPolicyGroupUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsPolicyGroupUri);
        }

        public static bool ArePolicyGroupUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsPolicyGroupUri);
        }

        public static bool ContainsPolicyGroupUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsPolicyGroupUri);
        }

        public static IEnumerable<string> GetCompanyUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsCompanyUri);
        }

        public static bool AreCompanyUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsCompanyUri);
        }

        public static bool ContainsCompanyUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsCompanyUri);
        }

        public static IEnumerable<string> GetPolicyUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsPolicyUri);
        }

        public static bool ArePolicyUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsPolicyUri);
        }

        public static bool ContainsPolicyUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsPolicyUri);
        }

        public static IEnumerable<string> GetSettingUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsSettingUri);
        }

        public static bool AreSettingUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsSettingUri);
        }

        public static bool ContainsSettingUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsSettingUri);
        }

        protected internal static Func<string, bool>[] GetSecurityDelegates()
        {
            return GetSecurityDelegates(SecurityType.All);
        }

        protected internal static Func<string, bool>[] GetSecurityDelegates(SecurityType kind)
        {
            // Six possible tests, one per SecurityType flag; role and feature tests are not part
            // of this table.
            var hs = new HashSet<Func<string, bool>>();

            if (kind.HasFlag(SecurityType.Policies)) hs.Add(IsPolicyUri);
            if (kind.HasFlag(SecurityType.Users)) hs.Add(IsUserUri);
            if (kind.HasFlag(SecurityType.PolicyGroups)) hs.Add(IsPolicyGroupUri);
            if (kind.HasFlag(SecurityType.Workgroups)) hs.Add(IsWorkgroupUri);
            if (kind.HasFlag(SecurityType.Companies)) hs.Add(IsCompanyUri);
            if (kind.HasFlag(SecurityType.ServerSettings)) hs.Add(IsSettingUri);

            return hs.ToArray();
        }

        public static string GetUri(SecurityType kind, params string[] fragments)
        {
            // Exact single values only; anything else builds a "uri" Uri.
            switch (kind)
            {
                case SecurityType.Policies:
                    return GetUri("policy", fragments);
                case SecurityType.Users:
                    return GetUri("user", fragments);
                case SecurityType.PolicyGroups:
                    return GetUri("policygroup", fragments);
                case SecurityType.Workgroups:
                    return GetUri("workgroup", fragments);
                case SecurityType.Companies:
                    return GetUri("company", fragments);
                case SecurityType.ServerSettings:
                    return GetUri("setting", fragments);
                default:
                    return GetUri(URI_SCHEME, fragments);
            }
        }

        public static bool IsSecurityUri(string uri)
        {
            return IsUri(uri, GetSecurityDelegates(SecurityType.AllSecurity));
        }

        public static bool IsCompanyUri(string uri)
        {
            return IsUri(uri, "company");
        }

        public static bool IsUserUri(string uri)
        {
            return IsUri(uri, "user");
        }

        public static bool IsPolicyGroupUri(string uri)
        {
            return IsUri(uri, "policygroup");
        }

        public static bool IsWorkgroupUri(string uri)
        {
            return IsUri(uri, "workgroup");
        }

        public static bool IsSettingUri(string uri)
        {
            return IsUri(uri, "setting");
        }

        public static bool IsFeatureUri(string uri)
        {
            return IsUri(uri, "feature");
        }

        public static bool IsRoleUri(string uri)
        {
            return IsUri(uri, "role");
        }

        public static bool IsPolicyUri(string uri)
        {
            return IsUri(uri, "policy");
        }

        #endregion

        #region [ Application Methods ]

        public static IEnumerable<string> GetActionScriptUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsActionScriptUri);
        }

        public static bool AreActionScriptUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsActionScriptUri);
        }

        public static bool ContainsActionScriptUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsActionScriptUri);
        }

        public static IEnumerable<string> GetDataChartUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsDataChartUri);
        }

        public static bool AreDataChartUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsDataChartUri);
        }

        public static bool ContainsDataChartUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsDataChartUri);
        }

        public static IEnumerable<string> GetWorkspaceUris(IEnumerable<string> uris)
        {
            return GetUris(uris, IsWorkspaceUri);
        }

        public static bool AreWorkspaceUris(IEnumerable<string> uris)
        {
            return AreUris(uris, IsWorkspaceUri);
        }

        public static bool ContainsWorkspaceUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsWorkspaceUri);
        }

        public static bool IsActionScriptUri(string uri)
        {
            return IsUri(uri, "actionscript");
        }

        public static bool IsDataChartUri(string uri)
        {
            return IsUri(uri, "datachart");
        }

        public static bool IsWorkspaceUri(string uri)
        {
            return IsUri(uri, "workspace");
        }

        #endregion

        #region [ General Methods ]

        public static IEnumerable<string> GetUris(IEnumerable<string> uris)
        {
            // Keeps any text with a scheme of two or more characters and drops case-insensitive
            // duplicates.
            return GetUris(uris, IsUri);
        }

        public static bool AreUris(IEnumerable<string> uris)
        {
            // Every text must have such a scheme, and the input must not be empty.
            return AreUris(uris, IsUri);
        }

        public static bool ContainsUris(IEnumerable<string> uris)
        {
            return ContainsUris(uris, IsUri);
        }

        public static bool IsHttpUri(string uri)
        {
            return IsUri(uri, HTTP_PREFIX);
        }

        public static bool IsHttpsUri(string uri)
        {
            return IsUri(uri, HTTPS_PREFIX);
        }

        public static bool IsWsUri(string uri)
        {
            return IsUri(uri, WS_PREFIX);
        }

        public static bool IsWssUri(string uri)
        {
            return IsUri(uri, WSS_PREFIX);
        }

        public static bool IsVirtualUri(string uri)
        {
            // True for quality tasks, data statuses and features.
            return IsQualityTaskUri(uri) || IsDataStatusUri(uri) || IsFeatureUri(uri);
        }

        public static bool IsCustomUri(string uri)
        {
            return IsUri(uri) && !IsDefinedUri(uri);
        }

        public static bool IsDefinedUri(string uri)
        {
            // Tests run in groups and stop at the first match; web schemes are not among them.
            if (IsSecurityUri(uri) || IsAccessorUri(uri) || IsFeatureUri(uri)) return true;
            if (IsMetaTypeUri(uri) || IsTemplateUri(uri) || IsFormulaUri(uri)) return true;
            if (IsQualityCheckUri(uri) || IsQualityTaskUri(uri) || IsDataStatusUri(uri)) return true;
            if (IsModelUri(uri) || IsAliasUri(uri) || IsModelLinkUri(uri) || IsGroupUri(uri)) return true;
            if (IsRulePackageUri(uri) || IsRuleExpanderUri(uri) || IsScriptUri(uri)) return true;
            if (IsCurveDefinitionUri(uri) || IsCurveGroupUri(uri) || IsCurveFolderUri(uri) || IsMatrixDefinitionUri(uri)) return true;
            if (IsCurveUri(uri) || IsShapeUri(uri) || IsShapeDefinitionUri(uri)) return true;
            if (IsWorkflowUri(uri) || IsJobUri(uri) || IsDeploymentUri(uri)) return true;

            return IsMatrixDefinitionUri(uri) || IsQueryUri(uri) || IsSystemTypeUri(uri);
        }

        public static IEnumerable<string> ResolveWildcards(IEnumerable<string> uris)
        {
            return uris.Select(ResolveWildcards);
        }

        public static string ResolveWildcards(string uri)
        {
            // Text without a qualifying scheme is returned unchanged; otherwise the text has at
            // least five characters, so the Substring below has a last character to read.
            if (!IsUri(uri)) return uri;

            // InStr returning 0 means the last character is none of '/', '*', '?' or '#'.
            if (Strings.InStr("/*?#", uri.Substring(uri.Length - 1), false) == 0)
            {
                // && binds tighter than ||, so quality checks qualify only when they are not
                // manual checks, while model, alias, model link and group Uris always qualify.
                if (IsModelUri(uri) || IsAliasUri(uri) || IsModelLinkUri(uri) || IsGroupUri(uri) || IsQualityCheckUri(uri) && !IsManualCheckUri(uri))
                {
                    if (GetFragments(uri).Length == 1)
                    {
                        uri += "/";
                    }
                }
            }

            if (uri.EndsWith('/'))
            {
                uri += "*";
            }

            return uri;
        }

        public static IEnumerable<string> GetUris(IEnumerable<string> uris, PolicyCategory category)
        {
            // The table is built once per call. Unlike GetUris with a predicate array, this keeps
            // duplicates and input order.
            var funcs = GetPolicyDelegates(category);

            return uris.Where(uri => IsUri(uri, funcs));
        }

        protected internal static Func<string, bool>[] GetPolicyDelegates(PolicyCategory category)
        {
            // Categories are flags and combine, each adding its own tests to the list; the
            // capacity of 20 is only an initial size.
            var lst = new List<Func<string, bool>>(20);

            if (category.HasFlag(PolicyCategory.Security))
            {
                // Uses SecurityType.All, not AllSecurity as IsSecurityUri does.
                lst.AddRange(GetSecurityDelegates());
            }

            if (category.HasFlag(PolicyCategory.MetaTypes))
            {
                // The accessor and formula tests are added here because the meta-type table has
                // neither.
                lst.Add(IsAccessorUri);
                lst.Add(IsFormulaUri);
                lst.AddRange(GetMetaTypeDelegates());
            }

            if (category.HasFlag(PolicyCategory.Models))
            {
                lst.Add(IsModelUri);
                lst.Add(IsAliasUri);
            }

            if (category.HasFlag(PolicyCategory.Groups))
            {
                lst.Add(IsGroupUri);
            }

            if (category.HasFlag(PolicyCategory.ExtendedTypes))
            {
                lst.Add(IsQualityCheckUri);
                lst.Add(IsQualityTaskUri);
                lst.Add(IsDataStatusUri);
            }

            if (category.HasFlag(PolicyCategory.CurveBuilder))
            {
                lst.Add(IsCurveDefinitionUri);
                lst.Add(IsShapeDefinitionUri);
                lst.Add(IsRulePackageUri);
                lst.Add(IsRuleExpanderUri);
                lst.Add(IsCurveUri);
                lst.Add(IsCurveGroupUri);
                lst.Add(IsCurveFolderUri);
                lst.Add(IsScriptUri);
                lst.Add(IsShapeUri);
            }

            if (category.HasFlag(PolicyCategory.MatrixBuilder))
            {
                lst.Add(IsMatrixDefinitionUri);
            }

            if (category.HasFlag(PolicyCategory.Workflow))
            {
                lst.Add(IsWorkflowUri);
                lst.Add(IsDeploymentUri);
                lst.Add(IsJobUri);
            }

            if (category.HasFlag(PolicyCategory.Features))
            {
                lst.Add(IsFeatureUri);
            }

            return lst.ToArray();
        }

        #endregion
    }
}
