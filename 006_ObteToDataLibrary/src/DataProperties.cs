/*
 * Holds a named list of string parameters that travel with a data request, and turns parts of it
 * into text. The typed getters and setters and the range operations are reached through the COM
 * interface and forward to the inherited collection. GetConversionParameters and GetUnitParameters
 * each build a query-style string from a fixed set of names. Format runs every item through a
 * per-item formatter that shows enum-coded values by name. The static name helpers check format
 * names against the public static "DP_" fields of DataGlobals, found by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// 此類別代表擷取資料時所帶的參數集類別,包含擷取時遞送一些隱性參數,比如:語系、根目錄等.
    /// </summary>
    [Serializable]
    [Guid("F9AC4C34-4AE9-4D7D-9911-1274B699FE47")]
    [ComDefaultInterface(typeof(_DataProperties))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DataProperties : Entities<DataProperties, DataProperty>, _DataProperties
    {
        #region _DataProperties

        /// <summary>
        /// The explicit interface members below give COM callers the collection operations; each
        /// one forwards to the inherited collection or to a member of this class and adds no logic
        /// of its own.
        /// </summary>
        IEnumerator _DataProperties.GetEnumerator()
        {
            return ((Collection<DataProperty>)this).GetEnumerator();
        }

        void _DataProperties.FromArray(ref DataProperty[] items)
        {
            base.FromArray(items);
        }

        DataProperty[] _DataProperties.ToArray()
        {
            return base.ToArray();
        }

        void _DataProperties.AddRange(DataProperties items)
        {
            base.AddRange(items);
        }

        void _DataProperties.InsertRange(int index, DataProperties items)
        {
            base.InsertRange(index, items);
        }

        DataProperties _DataProperties.GetRange(int index, int count)
        {
            // The base GetRange result is wrapped in a new DataProperties, so the COM caller gets
            // this type back.
            return new DataProperties(base.GetRange(index, count));
        }

        bool _DataProperties.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _DataProperties.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _DataProperties.Reverse()
        {
            base.Reverse();
        }

        void _DataProperties.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _DataProperties.Remove(DataProperty item)
        {
            base.Remove(item);
        }

        double _DataProperties.GetValueAsDouble(string name)
        {
            // The typed getters look an item up by name and read its value as the asked type; the
            // conversion itself is done by the members called here.
            return this.GetValueAsDouble(name);
        }

        int _DataProperties.GetValueAsInteger(string name)
        {
            return this.GetValueAsInteger(name);
        }

        DateTime _DataProperties.GetValueAsDateTime(string name)
        {
            return this.GetValueAsDateTime(name);
        }

        bool _DataProperties.GetValueAsBoolean(string name)
        {
            return this.GetValueAsBoolean(name);
        }

        string _DataProperties.GetValue(string name, bool ignoreCase)
        {
            return this.GetValue(name, ignoreCase);
        }

        DataProperty _DataProperties.SetValue(string name, string value)
        {
            return this.SetValue(name, value);
        }

        DataProperty _DataProperties.SetValueAsDateTime(string name, DateTime value)
        {
            // The four typed setters all call the same SetValue name, so overload resolution picks
            // the one matching the value's type.
            return this.SetValue(name, value);
        }

        DataProperty _DataProperties.SetValueAsInteger(string name, int value)
        {
            return this.SetValue(name, value);
        }

        DataProperty _DataProperties.SetValueAsDouble(string name, double value)
        {
            return this.SetValue(name, value);
        }

        DataProperty _DataProperties.SetValueAsBoolean(string name, bool value)
        {
            return this.SetValue(name, value);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// 比較二個欄位的名稱是否相同
        /// </summary>
        protected override int Compare(DataProperty x, DataProperty y)
        {
            // Items are ordered and matched by Name only, ignoring case and culture, so "unit" and
            // "UNIT" compare equal whatever their values.
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override DataProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Name matching ignores case unless the caller passes ignoreCase false.
            return BaseExtensions.Find<DataProperty>(this, expression, findBy, excludeId, ignoreCase);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns "" unless a non-blank Currency is set. Example: Currency=USD, a blank
        /// CurrencyProvider, Unit=kg and Precision=2 give
        /// "Currency=USD&amp;Unit=kg&amp;Precision=2".
        /// </summary>
        public string GetConversionParameters()
        {
            if (this.Count == 0)
                return string.Empty;

            string currency = this.GetValue("Currency", true);
            // Blankness is tested on the trimmed value, but the value appended is the untrimmed
            // one.
            if (string.IsNullOrEmpty(Strings.Trim(currency)))
                return string.Empty;

            StringBuilder sb = new StringBuilder(512);

            sb.AppendFormat("{0}={1}", "Currency", currency);

            string provider = this.GetValue("CurrencyProvider", true);
            if (!string.IsNullOrEmpty(Strings.Trim(provider)))
                sb.AppendFormat("&{0}={1}", "CurrencyProvider", provider);

            // The unit part is joined with a leading '&' only when GetUnitParameters returns
            // something, so no empty "&" is added.
            string extraParams = this.GetUnitParameters();
            if (!string.IsNullOrEmpty(Strings.Trim(extraParams)))
                sb.AppendFormat("&{0}", extraParams);

            return sb.ToString();
        }

        /// <summary>
        /// Returns "" unless a non-blank Unit is set; the other keys are then appended in the fixed
        /// order below, each one only if its trimmed value is non-blank.
        /// </summary>
        public string GetUnitParameters()
        {
            if (this.Count == 0)
                return string.Empty;

            string unit = this.GetValue("Unit", true);
            if (string.IsNullOrEmpty(Strings.Trim(unit)))
                return string.Empty;

            StringBuilder sb = new StringBuilder(512);

            sb.AppendFormat("{0}={1}", "Unit", unit);

            string density = this.GetValue("Density", true);
            if (!string.IsNullOrEmpty(Strings.Trim(density)))
                sb.AppendFormat("&{0}={1}", "Density", density);

            string timePeriod = this.GetValue("TimePeriod", true);
            if (!string.IsNullOrEmpty(Strings.Trim(timePeriod)))
                sb.AppendFormat("&{0}={1}", "TimePeriod", timePeriod);

            string energy = this.GetValue("EnergyContent", true);
            if (!string.IsNullOrEmpty(Strings.Trim(energy)))
                sb.AppendFormat("&{0}={1}", "EnergyContent", energy);

            string ratio = this.GetValue("PowerWeightRatio", true);
            if (!string.IsNullOrEmpty(Strings.Trim(ratio)))
                sb.AppendFormat("&{0}={1}", "PowerWeightRatio", ratio);

            string customUnit = this.GetValue("CustomUnit", true);
            if (!string.IsNullOrEmpty(Strings.Trim(customUnit)))
                sb.AppendFormat("&{0}={1}", "CustomUnit", customUnit);

            string customFactor = this.GetValue("CustomFactor", true);
            if (!string.IsNullOrEmpty(Strings.Trim(customFactor)))
                sb.AppendFormat("&{0}={1}", "CustomFactor", customFactor);

            string vendorUnit = this.GetValue("VendorUnit", true);
            if (!string.IsNullOrEmpty(Strings.Trim(vendorUnit)))
                sb.AppendFormat("&{0}={1}", "VendorUnit", vendorUnit);

            string vendorFactor = this.GetValue("VendorFactor", true);
            if (!string.IsNullOrEmpty(Strings.Trim(vendorFactor)))
                sb.AppendFormat("&{0}={1}", "VendorFactor", vendorFactor);

            string timeZone = this.GetValue("TimeZone", true);
            if (!string.IsNullOrEmpty(Strings.Trim(timeZone)))
                sb.AppendFormat("&{0}={1}", "TimeZone", timeZone);

            string precision = this.GetValue("Precision", true);
            if (!string.IsNullOrEmpty(Strings.Trim(precision)))
                sb.AppendFormat("&{0}={1}", "Precision", precision);

            string roundMode = this.GetValue("RoundMode", true);
            if (!string.IsNullOrEmpty(Strings.Trim(roundMode)))
                sb.AppendFormat("&{0}={1}", "RoundMode", roundMode);

            return sb.ToString();
        }

        #endregion

        #region Override Methods

        public override string ToString()
        {
            // Shows the ModelUri value, not a list of the items.
            return this.GetValue("ModelUri", true);
        }

        public string ToString(string format)
        {
            return Format(this, format);
        }

        public string ToString(string format, Func<DataProperty, Dictionary<string, string>, string> func)
        {
            return Format(this, format, func);
        }

        #endregion

        #region Static Methods

        internal static string Format(DataProperties properties, string format)
        {
            return Format(properties, format, null);
        }

        internal static string Format(DataProperties properties, string format, Func<DataProperty, Dictionary<string, string>, string> func)
        {
            // Format is passed as the per-item formatter, and func is passed along with it.
            return PropertyItems.Format<DataProperty>(properties, format, Format, func);
        }

        private static string Format(DataProperty item, Dictionary<string, string> @params)
        {
            // By default an item shows its raw string value.
            string result = item.Value;

            // For these four names the stored integer is cast to its enum and shown by name; an
            // integer with no matching member prints as its number.
            if (string.Compare(item.Name, "BaseType", StringComparison.OrdinalIgnoreCase) == 0)
                result = ((BaseType)item.ValueAsInteger).ToString();
            else if (string.Compare(item.Name, "ResultType", StringComparison.OrdinalIgnoreCase) == 0)
                result = ((DataResultType)item.ValueAsInteger).ToString();
            else if (string.Compare(item.Name, "AccessType", StringComparison.OrdinalIgnoreCase) == 0)
                result = ((AccessorType)item.ValueAsInteger).ToString();
            else if (string.Compare(item.Name, "Permissions", StringComparison.OrdinalIgnoreCase) == 0)
                result = ((Permission)item.ValueAsInteger).ToString();

            // With no parameters the mapped value is returned as it is; otherwise the parameters
            // are applied to it.
            if (@params == null || @params.Count == 0)
                return result;

            return PropertyItems.Format(result, @params);
        }

        /// <summary>
        /// 指定的字串是否包含自訂的欄位
        /// </summary>
        public static bool HasCustomNames(string format)
        {
            // True when the format uses at least one name that is not among the defined names,
            // with case ignored. For example, a format naming only defined names gives false.
            HashSet<string> hs = new HashSet<string>(GetDefinedNames(), StringComparer.OrdinalIgnoreCase);
            return PropertyItems.GetFormatNames(format).Any(s => !hs.Contains(s));
        }

        /// <summary>
        /// 取得所有已定義的名稱
        /// </summary>
        /// <returns></returns>
        public static string[] GetDefinedNames()
        {
            HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Only public static DataGlobals fields whose names start with "DP_" and that carry
            // [Browsable(true)] count; their values, not the field names, are collected, and
            // duplicates that differ only in case are dropped.
            hs.AddRange(typeof(DataGlobals).GetFields(BindingFlags.Public | BindingFlags.Static).
                Where(p => p.Name.StartsWith("DP_", StringComparison.Ordinal) && p.IsDefined(typeof(BrowsableAttribute), false) && p.GetCustomAttribute<BrowsableAttribute>(false).Browsable).
                Select(p => p.GetValue(null).ToString()));

            // The result is sorted with the default string comparer.
            return hs.OrderBy(sv => sv).ToArray();
        }

        /// <summary>
        ///  判斷指定的名稱是否與已定義的名稱相同
        /// </summary>
        public static bool IsDefinedName(string name)
        {
            // The first field whose value matches the name (case ignored) and that carries a
            // BrowsableAttribute is taken, whatever that attribute says.
            FieldInfo fi = typeof(DataGlobals).GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(p => p.Name.StartsWith("DP_", StringComparison.Ordinal) && p.IsDefined(typeof(BrowsableAttribute), false) && string.Compare(p.GetValue(null).ToString(), name, StringComparison.OrdinalIgnoreCase) == 0);
            if (fi == null)
                return false;

            // A match marked [Browsable(false)] gives false, even if a later field with the same
            // value is browsable.
            return ((BrowsableAttribute)fi.GetCustomAttributes(typeof(BrowsableAttribute), false).First()).Browsable;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 將指定的集合混合於目前的集合，若有相同的鍵以指定的集合為主
        /// </summary>
        public DataProperties Merge(DataProperties properties)
        {
            // The result starts as a clone of this list, so an empty or null input returns that
            // clone.
            DataProperties result = this.Clone();

            if (properties == null || properties.Count == 0)
                return result;

            foreach (DataProperty property in properties)
            {
                // SetValue per incoming item lets the incoming value win for names both lists
                // have, and adds the names only the incoming list has.
                result.SetValue(property.Name, property.Value);
            }

            return result;
        }

        public DataProperty this[string name]
        {
            get
            {
                // Read-only lookup by name.
                return BaseExtensions.Find<DataProperty>(this, name);
            }
        }

        public void Remove(string name)
        {
            // Looks the item up by name and removes the item found.
            this.Remove(this.Find(name));
        }

        public bool Contains(string name)
        {
            return BaseExtensions.Find<DataProperty>(this, name) != null;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The default constructor reserves room for 50 items.
        /// </summary>
        public DataProperties() : base(50) { }

        public DataProperties(int capacity) : base(capacity) { }

        public DataProperties(IEnumerable<DataProperty> items) : base(items) { }

        /// <summary>
        /// Each read-only item is turned into a new DataProperty that takes only its Name and
        /// Value.
        /// </summary>
        public DataProperties(IEnumerable<IReadOnlyPropertyItem> items) : base(items.Select(item => new DataProperty(item))) { }

        #endregion
    }
}
