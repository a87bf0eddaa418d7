/*
 * A single setting whose value is stored as a normalized string. The string is converted according
 * to SettingItemType on each SetValue and parsed back into a typed object on request. SetValue
 * keeps the first prior value in _OldValue, normalizes the input, lets SettingsManager.Validate
 * adjust it, and raises the Changed option when the result differs. Commit clears that baseline,
 * while Revert and Reset write the old or default value back through the same path. An item may
 * hold child items, and GetSettingNode walks Parent links to the nearest SettingNode to build
 * backslash-separated key paths.
 */
using ObteTo.Gdm.Core;
using System;

namespace ObteTo.Gdm.Settings
{
    internal class SettingItem : SettingBase
    {
        private readonly SettingItemType _Type;
        private readonly string _DefaultValue;
        private string _Url;
        private string _Value;
        private string _OldValue;
        private string _Min;
        private string _Max;
        private bool _ReadOnly;
        private SettingItemOption _Options;
        private SettingItems _Items;

        public string GetKeyPath()
        {
            // Falls back to "Settings" when no ancestor node is found, e.g. before
            // EnforceRelations has set Parent.
            return (GetSettingNode()?.GetKeyPath() ?? "Settings");
        }

        public string GetOldKeyPath()
        {
            // Without a node the old path is the same as the current path.
            return (GetSettingNode()?.GetOldKeyPath() ?? GetKeyPath());
        }

        public SettingNode GetSettingNode()
        {
            SettingBase parent = Parent;

            // Skips intermediate SettingItem parents (nested items) until a node is found; returns
            // null if the chain ends first.
            while (parent != null && !(parent is SettingNode))
                parent = parent.Parent;

            return (parent as SettingNode);
        }

        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        public string Min
        {
            get { return _Min; }
            set { _Min = value; }
        }

        public string Max
        {
            get { return _Max; }
            set { _Max = value; }
        }

        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set { _ReadOnly = value; }
        }

        public SettingItemType Type
        {
            get
            {
                return _Type;
            }
        }

        public SettingItemOption Options
        {
            get
            {
                return _Options;
            }
            set
            {
                _Options = value;
            }
        }

        public SettingItems Items
        {
            get
            {
                // Created lazily on first read, so reading Items on a leaf allocates an empty
                // collection; HasItems tests without allocating.
                return _Items ?? (_Items = new SettingItems());
            }
            set
            {
                _Items = value;
            }
        }

        public bool HasItems
        {
            get
            {
                return (_Items != null) && (_Items.Count > 0);
            }
        }

        public string Value
        {
            get
            {
                // A null _Value reads as an empty string.
                return _Value ?? string.Empty;
            }
            set
            {
                // Assigning Value only normalizes; unlike SetValue(object) it records no baseline,
                // runs no validation and sets no Changed flag.
                SetValue(out _Value, value, _Type);
            }
        }

        public string DefaultValue
        {
            get
            {
                return _DefaultValue ?? string.Empty;
            }
        }

        public string OldValue
        {
            get
            {
                return _OldValue;
            }
        }
        
        public bool HasChanged
        {
            get
            {
                // True if the Changed flag is raised, or if a baseline exists and the current
                // string differs ordinally, e.g. _OldValue "0" and _Value "1".
                return _Options.HasFlag(SettingItemOption.Changed) || _OldValue != null && string.CompareOrdinal(_Value, _OldValue) != 0;
            }
        }

        public bool HasValueChanged
        {
            get
            {
                // Compares with the default, not the old value; Reset and SettingItems.CanReset
                // rely on this.
                return _DefaultValue != null && string.CompareOrdinal(_Value, _DefaultValue) != 0;
            }
        }

        public int ValueAsInteger
        {
            get
            {
                return (CoreGlobals.ParseInteger(_Value, CoreGlobals.DefaultCulture));
            }
            set
            {
                // These typed setters write _Value directly in DefaultCulture, bypassing
                // SetValue's normalization, validation and change tracking.
                _Value = value.ToString(CoreGlobals.DefaultCulture);
            }
        }

        public double ValueAsDouble
        {
            get
            {
                return (CoreGlobals.ParseDouble(_Value, CoreGlobals.DefaultCulture));
            }
            set
            {
                _Value = value.ToString(CoreGlobals.DefaultCulture);
            }
        }

        public bool ValueAsBoolean
        {
            get
            {
                return (CoreGlobals.ParseBoolean(_Value));
            }
            set
            {
                // Booleans are stored as "1" or "0", the same form SetValue produces for the
                // boolean types.
                _Value = Convert.ToString(Convert.ToInt32(value ? 1 : 0));
            }
        }

        public DateTime ValueAsDateTime
        {
            get
            {
                return CoreGlobals.ParseDateTime(_Value);
            }
            set
            {
                _Value = value.ToString(CoreGlobals.DefaultCulture);
            }
        }

        public int DefaultValueAsInteger
        {
            get
            {
                return (CoreGlobals.ParseInteger(_DefaultValue, CoreGlobals.DefaultCulture));
            }
        }

        public double DefaultValueAsDouble
        {
            get
            {
                return (CoreGlobals.ParseDouble(_DefaultValue, CoreGlobals.DefaultCulture));
            }
        }

        public bool DefaultValueAsBoolean
        {
            get
            {
                return (CoreGlobals.ParseBoolean(_DefaultValue));
            }
        }

        public DateTime DefaultValueAsDateTime
        {
            get
            {
                return CoreGlobals.ParseDateTime(_DefaultValue);
            }
        }

        /// <summary>
        /// Typed view of the stored string; the static GetValue below does the type mapping.
        /// </summary>
        public object GetValue()
        {
            return GetValue(_Value, _Type);
        }

        public object GetDefaultValue()
        {
            return GetValue(_DefaultValue, _Type);
        }

        public object GetOldValue()
        {
            return GetValue(_OldValue, _Type);
        }

        public void SetValue(object value)
        {
            // SectionGroup items carry no value and ignore writes.
            if (_Type == SettingItemType.SectionGroup)
                return;

            // Only the first write after a Commit captures the baseline, so later edits still
            // compare against the original value; an item never set (null _Value) gets no
            // baseline.
            if (_OldValue == null && _Value != null)
                _OldValue = _Value;
                        
            SetValue(out _Value, value, _Type);

            // Validate may rewrite _Value through ref before the change test, so the test sees the
            // validated string.
            SettingsManager.Validate(this, ref _Value);

            // The flag is only raised here, never cleared: with old "5", setting 7 and then 5
            // leaves Changed raised until Commit.
            if (_OldValue != null && string.CompareOrdinal(_OldValue, _Value) != 0)
                _Options |= SettingItemOption.Changed;
        }

        /// <summary>
        /// Writes the default back through SetValue, so the reset is tracked like an edit and can
        /// be reverted until Commit.
        /// </summary>
        public void Reset()
        {
            if (_Type != SettingItemType.SectionGroup && HasValueChanged)
                SetValue(_DefaultValue);
        }

        public void Revert()
        {
            // The baseline is kept because _OldValue is already non-null; a Changed flag raised by
            // earlier edits stays until Commit.
            if (_Type != SettingItemType.SectionGroup && _OldValue != null)
                SetValue(_OldValue);
        }

        public void Commit()
        {
            // Makes the current value the new baseline; the next SetValue captures a fresh
            // _OldValue.
            _OldValue = null;
            _Options &= ~SettingItemOption.Changed;
        }

        public SettingNode GetParentNode()
        {
            SettingBase parent = this.Parent;

            // Precondition: some ancestor is a SettingNode, because the loop doesn't stop at a
            // null parent.
            while (!(parent is SettingNode))
                parent = parent.Parent;

            return (SettingNode)parent;
        }

        public void Validate()
        {
            SettingsManager.Validate(this, ref _Value);
        }

        public bool IsValid(object value, bool silent = false)
        {
            return SettingsManager.IsValid(this, value, silent);
        }

        /// <summary>
        /// Parses a stored string into the type for its setting: bool for the toggle types, int for
        /// EnumFlag, Number and ColorPicker, double for Double, Spinner and Slider, DateTime for
        /// dates. A parse exception, a non-date or any other type returns the string itself, so
        /// callers may get either form.
        /// </summary>
        private static object GetValue(string value, SettingItemType type)
        {
            if (value == null) value = string.Empty;

            try
            {
                switch (type)
                {
                    case SettingItemType.TrueFalse:
                    case SettingItemType.EnabledDisabled:
                    case SettingItemType.YesNo:
                        return CoreGlobals.ParseBoolean(value);
                        
                    case SettingItemType.EnumFlag:
                    case SettingItemType.Number:
                    case SettingItemType.ColorPicker:
                        return CoreGlobals.ParseInteger(value, CoreGlobals.DefaultCulture);

                    case SettingItemType.Double:
                    case SettingItemType.Spinner:
                    case SettingItemType.Slider:
                        return CoreGlobals.ParseDouble(value, CoreGlobals.DefaultCulture);

                    case SettingItemType.DatePicker:
                        // IsDate guards the parse; a non-date string breaks out and returns the
                        // raw string.
                        if (Information.IsDate(value))
                            return CoreGlobals.ParseDateTime(value, CoreGlobals.DefaultCulture);

                        break;
                }
            }
            catch
            {
            }

            return value;
        }
        
        /// <summary>
        /// Normalizes any input into the stored string form: booleans become "1" or "0", integers
        /// use plain ToString, doubles and dates use DefaultCulture. If conversion throws, the
        /// input's own ToString is kept.
        /// </summary>
        private static void SetValue(out string target, object value, SettingItemType type)
        {
            // null becomes empty, so the ToString calls below are never made on null.
            if (value == null) value = string.Empty;

            try
            {
                switch (type)
                {
                    case SettingItemType.TrueFalse:
                    case SettingItemType.EnabledDisabled:
                    case SettingItemType.YesNo:
                        target = (CoreGlobals.ParseBoolean(value, false) ? "1" : "0");
                        break;
                        
                    case SettingItemType.EnumFlag:
                    case SettingItemType.Number:
                    case SettingItemType.ColorPicker:
                        target = CoreGlobals.ParseInteger(value, CoreGlobals.DefaultCulture, 0).ToString();
                        break;

                    case SettingItemType.Double:
                    case SettingItemType.Spinner:
                    case SettingItemType.Slider:
                        target = CoreGlobals.ParseDouble(value, CoreGlobals.DefaultCulture, 0).ToString(CoreGlobals.DefaultCulture);
                        break;

                    case SettingItemType.DatePicker:
                        target = CoreGlobals.ParseDateTime(value, CoreGlobals.DefaultCulture, default(DateTime)).ToString(CoreGlobals.DefaultCulture);
                        break;

                    default:
                        target = value.ToString();
                        break;
                }
            }
            catch
            {
                target = value.ToString();
            }
        }
        
        public SettingItem(string key, SettingItemType type, string defaultValue)
            : this(key, null, type, defaultValue)
        {
        }

        public SettingItem(string key, string oldKey, SettingItemType type, string defaultValue)
            : base(key, oldKey)
        {
            _Type = type;
            // The default goes through the same normalization as later values, so HasValueChanged
            // compares strings in one form; no validation runs here.
            SetValue(out _DefaultValue, defaultValue, type);
        }
    }
}
