/*
 * PropertyItems is a list of PropertyItem that can be built from read-only items or from NodeItem
 * trees, and it sorts by the SortBy setting. Its COM interface is implemented explicitly and only
 * forwards to the public, base and extension methods. The static Format family fills a template:
 * each FormatParser match names an item whose value, or a blank item when none matches, is run
 * through a formatting function. Parameters after that name are read by ParamParser into a
 * dictionary that Format(string, ...) uses for mid, case, trim and pad. Both regex patterns are
 * loaded from resource strings the first time they are needed and then cached in static fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base {

    [Serializable]
    [Guid("F82D8FFB-45F2-454c-B50F-EBD67B8F5D2B")]
    [ComDefaultInterface(typeof(_PropertyItems))]
    [ClassInterface(ClassInterfaceType.None)]
    public class PropertyItems : Entities<PropertyItems, PropertyItem>, _PropertyItems {

        #region Constructors

        /// <summary>
        /// The default capacity is 50 items.
        /// </summary>
        public PropertyItems()
            : base(50) {
            }

        public PropertyItems(Int32 capacity)
            : base(capacity) {
            }

        public PropertyItems(IEnumerable<PropertyItem> items)
            : base(items) {
            }

        /// <summary>
        /// Each read-only item is wrapped in a new PropertyItem, so the list does not hold the
        /// caller's objects.
        /// </summary>
        public PropertyItems(IEnumerable<IReadOnlyPropertyItem> items)
            : base(items.Select(p => new PropertyItem(p))) {
            }

        /// <summary>
        /// With flattenHierarchy false only top-level nodes are kept; with it true, every
        /// descendant becomes a separate item (see Transform).
        /// </summary>
        public PropertyItems(IEnumerable<NodeItem> items, bool flattenHierarchy = false)
            : base(Transform(items, flattenHierarchy)) {
            }

        #endregion

        #region _PropertyItems

        /// <summary>
        /// The explicit COM members hold no logic and only forward to the matching base or
        /// extension members.
        /// </summary>
        IEnumerator _PropertyItems.GetEnumerator() {
            return GetEnumerator();
            }

        PropertyItem[] _PropertyItems.ToArray() {
            return ToArray();
            }


        /// <summary>
        /// The array is passed on by value, so the caller's array reference is never replaced even
        /// though the COM signature uses ref.
        /// </summary>
        void _PropertyItems.FromArray(ref PropertyItem[] items) {
            FromArray(items);
            }

        void _PropertyItems.AddRange(PropertyItems items) {
            AddRange(items);
            }

        void _PropertyItems.InsertRange(int index, PropertyItems items) {
            InsertRange(index, items);
            }

        bool _PropertyItems.Swap(int fromIndex, int toIndex) {
            return Swap(fromIndex, toIndex);
            }

        void _PropertyItems.RemoveRange(int index, int count) {
            RemoveRange(index, count);
            }

        void _PropertyItems.Reverse() {
            Reverse();
            }

        void _PropertyItems.ReverseRange(int index, int count) {
            ReverseRange(index, count);
            }

        /// <summary>
        /// The range from the base class is wrapped in a new PropertyItems so that COM callers get
        /// the concrete collection type.
        /// </summary>
        PropertyItems _PropertyItems.GetRange(int index, int count) {
            return new PropertyItems(GetRange(index, count));
            }

        void _PropertyItems.Remove(PropertyItem item) {
            Remove(item);
            }

        Double _PropertyItems.GetValueAsDouble(String name) {
            return this.GetValueAsDouble(name);
            }

        Int32 _PropertyItems.GetValueAsInteger(String name) {
            return this.GetValueAsInteger(name);
            }

        DateTime _PropertyItems.GetValueAsDateTime(String name) {
            return this.GetValueAsDateTime(name);
            }

        Boolean _PropertyItems.GetValueAsBoolean(String name) {
            return this.GetValueAsBoolean(name);
            }

        String _PropertyItems.GetValue(String name, Boolean ignoreCase) {
            return this.GetValue(name, ignoreCase);
            }

        PropertyItem _PropertyItems.SetValue(String name, String value) {
            return this.SetValue(name, value);
            }

        /// <summary>
        /// Each typed COM setter calls the SetValue overload chosen by the static type of value.
        /// </summary>
        PropertyItem _PropertyItems.SetValueAsDateTime(String name, DateTime value) {
            return this.SetValue(name, value);
            }

        PropertyItem _PropertyItems.SetValueAsInteger(String name, Int32 value) {
            return this.SetValue(name, value);
            }

        PropertyItem _PropertyItems.SetValueAsDouble(String name, Double value) {
            return this.SetValue(name, value);
            }

        PropertyItem _PropertyItems.SetValueAsBoolean(String name, Boolean value) {
            return this.SetValue(name, value);
            }

        #endregion

        #region Properties

        /// <summary>
        /// Reading a missing name is not side-effect free: a new PropertyItem with that name is
        /// created, added to the list and returned, so the indexer never returns null.
        /// </summary>
        public PropertyItem this[String name] {
            get {
                PropertyItem ret = this.Find(name);
                if(ret == null) {
                    Add(ret = new PropertyItem(name));
                    }
                return ret;
                }
            }

        #endregion

        #region Methods

        /// <summary>
        /// Name sorting is the default for any other SortBy value. Value is compared as text,
        /// ordinal and ignoring case, so "10" sorts before "9".
        /// </summary>
        protected override Int32 Compare(PropertyItem x, PropertyItem y) {
            Int32 ret;
            switch(SortBy) {

                case SortByMethod.Id:
                    ret = x.Id.CompareTo(y.Id);
                    break;

                case SortByMethod.Type:
                    ret = x.Type.CompareTo(y.Type);
                    break;

                case SortByMethod.Value:
                    ret = string.Compare(x.Value, y.Value, StringComparison.OrdinalIgnoreCase);
                    break;

                default:
                    ret = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    break;
                }
            return ret;
            }

        /// <summary>
        /// Each property becomes one NodeItem with no children, so the result is a flat list.
        /// </summary>
        public NodeItems ToNodeItems() {
            return new NodeItems(this.Select<PropertyItem, NodeItem>(p => new NodeItem(p)));
            }

        /// <summary>
        /// The node tree is converted by the NodeItems ToPropertyItems extension and then loaded
        /// through FromArray.
        /// </summary>
        public void FromNodeItems(NodeItems items, bool flattenHierarchy = false) {
            FromArray(items.ToPropertyItems(flattenHierarchy));
            }

        public ReadOnlyPropertyItems AsReadOnly() {
            return new ReadOnlyPropertyItems(this);
            }

        /// <summary>
        /// Without flattening, the result is a deferred Select over the top-level nodes only. With
        /// flattening, the nodes are gathered into a list in depth-first pre-order. Example: A with
        /// children B and C, where B has child D, gives A, B, D, C.
        /// </summary>
        internal static IEnumerable<PropertyItem> Transform(IEnumerable<NodeItem> items, bool flattenHierarchy = false) {
            if(!flattenHierarchy) {
                return items.Select<NodeItem, PropertyItem>(p => new PropertyItem(p));
                }

            List<PropertyItem> r = new List<PropertyItem>();
            foreach(NodeItem item in items) {
                Transform(item, r);
                }

            return r;
            }

        /// <summary>
        /// The parent is added before its children are visited, which gives pre-order; a node with
        /// null or no children ends the recursion.
        /// </summary>
        private static void Transform(NodeItem node, List<PropertyItem> list) {
            list.Add(new PropertyItem(node));

            if(!node.HasChildren) {
                return;
                }

            foreach(NodeItem child in node.ChildItems) {
                Transform(child, list);
                }
            }

        /// <summary>
        /// Searching goes through BaseExtensions.Find. An excludeId of int.MinValue is the default,
        /// and name matching ignores case unless the caller says otherwise.
        /// </summary>
        public override PropertyItem Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) {
            return BaseExtensions.Find(this, expression, findBy, excludeId, ignoreCase);
            }

        #endregion

        #region Static Methods


        /// <summary>
        /// With no functions given, the main overload below falls back to Format&lt;T&gt;(item,
        /// params) for each item.
        /// </summary>
        public static string Format<T>(IEnumerable<T> list, string format) where T : IReadOnlyPropertyItem {
            return Format(list, format, null);
            }

        public static string Format<T>(IEnumerable<T> list, string format, Func<T, Dictionary<string, string>, string> func) where T : IReadOnlyPropertyItem {
            return Format(list, format, null, func);
            }

        /// <summary>
        /// Returns null for a null list. With a template, each match is replaced by its item's
        /// formatted value. Without a template, a given func's results for all items are joined
        /// with no separator. Otherwise each item with a non-empty value becomes one "Name: value"
        /// line. T needs a constructor that takes an item and one that takes a name and a null
        /// value, because Activator.CreateInstance calls both.
        /// </summary>
        public static string Format<T>(IEnumerable<T> list, string format, Func<T, Dictionary<string, string>, string> @default, Func<T, Dictionary<string, string>, string> func)
            where T : IReadOnlyPropertyItem {
            if(list == null) {
                return null;
                }

            if(!string.IsNullOrEmpty(format)) {

                // Parameters are applied after the function only when the caller supplied func.
                // The fallback functions are either the caller's default or Format<T>, which
                // applies the parameters itself; under the current normalize flag a
                // caller-supplied default gets no post-application.
                bool normalize = func != null;
                func = func ?? @default ?? Format;

                return FormatParser.Replace(format, m => {
                    string name = m.Groups["name"].Value;
                    string parms = m.Groups["params"].Value;

                    // The function always gets a fresh T: a copy of the found item, or a new item
                    // with this name and a null value, so a missing name never reaches it as null.
                    T item = list.Find(name);
                    string ret;
                    if(!string.IsNullOrEmpty(parms)) {

                        // Parameter names ignore case, and when a name is repeated the last value
                        // wins.
                        Dictionary<string, string> dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        for(Match m1 = ParamParser.Match(parms); m1.Success; m1 = m1.NextMatch()) {
                            dict[m1.Groups["name"].Value] = m1.Groups["value"].Value;
                            }

                        string r = func(item != null ? (T) Activator.CreateInstance(typeof(T), item) : (T) Activator.CreateInstance(typeof(T), name, null), dict);
                        ret = normalize && dict.Count > 0 ? Format(r, dict) : r;
                        }
                    else {
                        ret = func(item != null ? (T) Activator.CreateInstance(typeof(T), item) : (T) Activator.CreateInstance(typeof(T), name, null), null);
                        }

                    // An empty result makes the whole match, including any optional text around
                    // it, disappear.
                    if(string.IsNullOrEmpty(ret)) {
                        return ret;
                        }

                    // Drops the first and last characters of the optional group's text and puts
                    // the value where the property group's text was, so that text only shows up
                    // when the value is non-empty.
                    string optional = m.Groups["optional"].Value;
                    if(optional.Length > 0) {
                        ret = optional.Substring(1, optional.Length - 2).Replace(m.Groups["property"].Value, ret);
                        }

                    return ret;

                    } );
                }

            // Without a template, the caller's func is applied to a copy of each item with no
            // parameters, and the results are joined.
            if(func != null) {
                StringBuilder sb1 = new StringBuilder(512);
                foreach(T item in list) {
                    sb1.Append(func((T) Activator.CreateInstance(typeof(T), item), null));
                    }

                return sb1.ToString();
                }

            // Items whose value is null or empty are skipped instead of printing a bare "Name: ".
            @default = @default ?? new Func<T, Dictionary<string, string>, string>(Format<T>);
            {
                StringBuilder sb1 = new StringBuilder(512);
                foreach(T item in list) {
                    string value = @default(item, null);
                    if(!string.IsNullOrEmpty(value)) {
                        sb1.AppendLine(item.Name + ": " + value);
                        }
                    }

                return sb1.ToString();
                }

            }

        /// <summary>
        /// Returns the item's raw value when there are no parameters, and otherwise passes it
        /// through Format(string, params).
        /// </summary>
        public static string Format<T>(T item, Dictionary<string, string> @params) where T : IReadOnlyBasePropertyItem {
            string ret = item.Value;
            return @params == null || @params.Count == 0 ? ret : Format(ret, @params);
            }

        /// <summary>
        /// Steps run in the order mid, case, trim, pad. Each key is removed from the caller's
        /// dictionary once used, so the dictionary is consumed by the call. A null dictionary or an
        /// empty value is returned unchanged.
        /// </summary>
        public static string Format(string value, Dictionary<string, string> @params) {
            if(@params == null || string.IsNullOrEmpty(value)) {
                return value;
                }

            if(@params.ContainsKey("mid")) {

                // Splits the mid value on spaces and commas, using 1-based positions. For
                // "abcdef": "3" gives "abc" (the first 3), "x 2" gives "ef" (the last 2), "2 3"
                // gives "bcd", and "short" gives "abc" (the first half). A zero or negative offset
                // matches none of the cases.
                string[] splitted = @params["mid"].Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int offset, length;

                offset = length = -1;
                if(splitted.Length > 0 && Information.IsNumeric(splitted[0])) {
                    offset = CoreGlobals.ParseInteger(splitted[0]);
                    }

                if(splitted.Length > 1 && Information.IsNumeric(splitted[1])) {
                    length = CoreGlobals.ParseInteger(splitted[1]);
                    }

                if(offset > 0 && length == -1) {
                    value = Strings.Mid(value, 1, offset);
                    }
                else if(offset == -1 && length > 0 && value.Length - length + 1 > 0) {
                    value = Strings.Mid(value, value.Length - length + 1);
                    }
                else if(offset > 0 && length > 0) {
                    value = Strings.Mid(value, offset, length);
                    }
                else if(splitted.Length > 0 && string.Compare(splitted[0], "short", StringComparison.OrdinalIgnoreCase) == 0 && value.Length > 1) {
                    value = Strings.Mid(value, 1, value.Length / 2);
                    }

                @params.Remove("mid");
                }

                // An unknown case option leaves the value unchanged, but the key is still removed.
                if(@params.ContainsKey("case")) {

                    if(string.Compare(@params["case"], "lower", StringComparison.OrdinalIgnoreCase) == 0) {
                        value = value.ToLower();
                        }
                    else if(string.Compare(@params["case"], "upper", StringComparison.OrdinalIgnoreCase) == 0) {
                        value = value.ToUpper();
                        }
                    else if(string.Compare(@params["case"], "sentence", StringComparison.OrdinalIgnoreCase) == 0) {
                        value = value.ToSentenceCase();
                        }
                    else if(string.Compare(@params["case"], "title", StringComparison.OrdinalIgnoreCase) == 0) {
                        value = value.ToTitleCase();
                        }
                    else if(string.Compare(@params["case"], "toggle", StringComparison.OrdinalIgnoreCase) == 0) {
                        value = value.ToToggleCase();
                        }

                    @params.Remove("case");
                    }

                // An unknown trim option changes nothing.
                if(@params.ContainsKey("trim")) {

                    if(string.Compare(@params["trim"], "all", StringComparison.OrdinalIgnoreCase) == 0) {
                        value = Strings.Trim(value);
                        }
                    else if(string.Compare(@params["trim"], "left", StringComparison.OrdinalIgnoreCase) == 0) {
                        value = Strings.LTrim(value);
                        }
                    else if(string.Compare(@params["trim"], "right", StringComparison.OrdinalIgnoreCase) == 0) {
                        value = Strings.RTrim(value);
                        }
                    @params.Remove("trim");
                    }

                if(!@params.ContainsKey("pad")) {
                    return value;
                    }

                // The pad value is split on spaces and commas into direction, width and an
                // optional character that defaults to space. Example: "left 5 0" turns "42" into
                // "00042". A missing, non-numeric or non-positive width, or a direction other than
                // left or right, leaves the value as it is.
                string[] splitted1 = @params["pad"].Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);

                int width = -1;
                char chr = ' ';
                if(splitted1.Length > 1 && Information.IsNumeric(splitted1[1])) {
                    width = CoreGlobals.ParseInteger(splitted1[1]);
                    }

                if(splitted1.Length > 2 && splitted1[2].Length > 0) {
                    chr = Convert.ToChar(splitted1[2][0]);
                    }

                if(width > 0) {
                    if(string.Compare(splitted1[0], "left", StringComparison.OrdinalIgnoreCase) == 0) {
                        value = value.PadLeft(width, chr);
                        }
                    else if(string.Compare(splitted1[0], "right", StringComparison.OrdinalIgnoreCase) == 0) {
                        value = value.PadRight(width, chr);
                        }
                    }

                @params.Remove("pad");
                return value;

            }

        /// <summary>
        /// Returns each template name once; names are compared ignoring case and the first spelling
        /// is kept. The list is then sorted with the default string comparer.
        /// </summary>
        public static string[] GetFormatNames(string format) {
            HashSet<string> dict = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            List<string> ret = new List<string>();

            for(Match m = FormatParser.Match(format); m.Success; m = m.NextMatch()) {
                string name = m.Groups["name"].Value;
                if(dict.Add(name)) {
                    ret.Add(name);
                    }
                }

            ret.Sort();
            return ret.ToArray();
            }

        #endregion

        #region Properties

        /// <summary>
        /// Each regex is built from its resource pattern on first access and cached in the static
        /// field below. ParamParser uses Singleline and FormatParser uses Multiline, both ignoring
        /// case.
        /// </summary>
        static Regex ParamParser => _ParamParser ?? (_ParamParser = new Regex(ResModule.LoadResString("REGEX_PIPARAM"), RegexOptions.Singleline | RegexOptions.IgnoreCase));
        static Regex FormatParser => _FormatParser ?? (_FormatParser = new Regex(ResModule.LoadResString("REGEX_PIFORMAT"), RegexOptions.Multiline | RegexOptions.IgnoreCase));
        private static Regex _FormatParser;
        private static Regex _ParamParser;

        #endregion

        #region PropertyItem Extensions

        public void Remove(int id) {
            Remove(this.Find(id));
            }

        public void Remove(string name) {
            Remove(this.Find(name));
            }

        /// <summary>
        /// Unlike Remove(string), this overload lets the caller choose whether the name match
        /// ignores case.
        /// </summary>
        public void Remove(string name, bool ignoreCase) {
            Remove(Find(name, FindByMethod.Name, int.MinValue, ignoreCase));
            }

        /// <summary>
        /// The collection is only searched; it is not changed, unlike the string indexer, which
        /// adds missing names.
        /// </summary>
        public bool Contains(Int32 id) {
            return this.Find(id) != null;
            }

        public bool Contains(string name) {
            return this.Find(name) != null;
            }

        #endregion

        }
    }
