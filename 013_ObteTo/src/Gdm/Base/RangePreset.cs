using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Resources;
using System.Xml;

namespace ObteTo.Gdm.Base
{
    using Core;

    /// <summary>
    /// Wraps a range preset.
    /// </summary>
    /// <remarks>
    ///     Range presets create a hint list of values of which the structure can contain in order
    ///     to receive the most optimal compression.
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct RangePreset : IComparer<RangePreset>
    {
        /// <summary>The set of available stock presets.</summary>
        private static ReadOnlyCollection<RangePreset> _RangePresets;

        /// <summary>Method code.</summary>
        private string _Code;

        /// <summary>Method name.</summary>
        private string _Name;

        /// <summary>Value range.</summary>
        private string _Range;

        /// <summary>Range preset flags.</summary>
        private int _Flags;

        /// <summary>Stock preset flag.</summary>
        private const int STOCK_PRESET = 1;

        /// <summary>Special preset flag; can not be overridden by user.</summary>
        private const int SPECIAL_PRESET = 2;

        int IComparer<RangePreset>.Compare(RangePreset x, RangePreset y)
        {
            // Ordering is by trimmed name, ignoring case. Code and range do not take part, so two
            // presets with equal names compare as 0.
            return String.Compare(Strings.Trim(x.Name), Strings.Trim(y.Name), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Gets the name for an identifier.</summary>
        /// <param name="method">The range method.</param>
        public static string GetName(RangeMethod method)
        {
            // The enum member's name is used as the code, so enum members must keep the same names
            // as the codes in the preset data.
            return GetName(method.ToString());
        }
        /// <summary>Gets the name for an identifier.</summary>
        /// <param name="code">The unique identifier.</param>
        public static string GetName(string code)
        {
            // Only codes are compared here, unlike GetRange and GetRangePreset, which also fall
            // back to names. Returns null when nothing matches.
            return RangePresets
                .Where(preset => String.Compare(preset.Code, code, StringComparison.OrdinalIgnoreCase) == 0)
                .Select(preset => preset.Name).FirstOrDefault();
        }

        /// <summary>Gets the range string for a range method.</summary>
        /// <param name="method">The range method.</param>
        /// <remarks>
        /// The format of the range string is in hardcoded format. Range elements are seperated
        /// by comma's. The following range encodings are supported:
        ///
        ///     PRIME,2,3,16,64,101
        ///     RANGE:1-101
        ///     RANGE:1-101:2
        ///     FACTORIALS
        ///     INCREMENT12
        /// </remarks>
        public static string GetRange(RangeMethod method)
        {
            return GetRange(method.ToString());
        }
        /// <summary>Gets the range string for a code.</summary>
        /// <param name="code">The unique identifier.</param>
        /// <remarks>
        /// The format of the range string is in hardcoded format. Range elements are seperated
        /// by comma's. The following range encodings are supported:
        ///
        ///     PRIME,2,3,16,64,101
        ///     RANGE:1-101
        ///     RANGE:1-101:2
        ///     FACTORIALS
        ///     INCREMENT12
        /// </remarks>
        public static string GetRange(string code)
        {
            // Code matches take priority over name matches. A preset whose name equals another
            // preset's code is reached only if no code matches.
            foreach (var preset in RangePresets)
            {
                if (String.Compare(preset.Code, code, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return preset.Range;
                }
            }
            // Returns null when neither a code nor a name matches.
            return RangePresets
                .Where(preset => String.Compare(preset.Name, code, StringComparison.OrdinalIgnoreCase) == 0)
                .Select(preset => preset.Range).FirstOrDefault();
        }

        /// <summary>Gets a range preset by its identifier.</summary>
        /// <param name="method">The range method.</param>
        /// <returns>If no such preset exists; an invalid instance.</returns>
        public static RangePreset GetRangePreset(RangeMethod method)
        {
            return GetRangePreset(method.ToString());
        }
        /// <summary>Gets a range preset by its identifier.</summary>
        /// <param name="code">The unique identifier.</param>
        /// <returns>If no such preset exists; an invalid instance.</returns>
        public static RangePreset GetRangePreset(string code)
        {
            // Get preset by code

            foreach (var preset in RangePresets)
            {
                // Code comparison ignores case but not surrounding whitespace. Stock codes are
                // stored as read from XML, untrimmed.
                if (String.Compare(preset.Code, code, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return preset;
                }
            }

            // Get preset by name

            foreach (var preset in RangePresets)
            {
                if (String.Compare(preset.Name, code, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return preset;
                }
            }

            // Return invalid preset

            return default(RangePreset);
        }

        /// <summary>Gets the range presets, initializing the stock presets on first use.</summary>
        public static ReadOnlyCollection<RangePreset> RangePresets
        {
            get
            {
                // The first read loads the stock presets. SyncRangePresets and
                // InitializeRangePresets replace the whole collection instead of editing it, so a
                // collection already handed to a caller keeps its old contents.
                if (_RangePresets == null)
                {
                    InitializeRangePresets();
                }
                return _RangePresets;
            }
        }

        /// <summary>Initializes the stock range presets.</summary>
        internal static void InitializeRangePresets()
        {
            // The 30 is only an initial capacity; the list grows if there are more presets.
            var presets = new List<RangePreset>(30);
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(ResModule.LoadResData("RANGEPRESETS"));
                // Each child of the document's first node becomes one preset. Attributes that are
                // absent fall back to empty strings and zero flags, so such entries are kept but
                // report IsValid as false.
                presets.AddRange(doc.ChildNodes[0].ChildNodes.Cast<XmlNode>().Select(xn => new RangePreset(xn)));
            }
            catch { }
            // The collection is always assigned here, even when loading failed, so after this call
            // RangePresets never returns null. A missing or malformed resource yields an empty
            // list rather than an exception.
            _RangePresets = presets.AsReadOnly();
        }

        /// <summary>Syncronizes range presets.</summary>
        /// <param name="syncList">List of range presets used to syncronize the list.</param>
        /// <remarks>
        /// Syncronization only effects the list generated by this class. If there are two
        /// entries with the same identifier then existing values are <b>NOT</b> overriden by
        /// those specified.
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void SyncRangePresets(List<RangePreset> syncList)
        {
            if (syncList == null || syncList.Count <= 0)
            {
                // A null or empty sync list discards every user preset added earlier and restores
                // only the stock presets.
                InitializeRangePresets();
            }
            else
            {
                var presets = new List<RangePreset>(30);
                // Starting from the current collection means stock entries, and user entries from
                // earlier syncs, take precedence over incoming ones with the same code.
                presets.AddRange(RangePresets);
                foreach (var preset in syncList)
                {
                    var iTest = 0;
                    var bFound = false;
                    // Check if exists
                    while (iTest < presets.Count)
                    {
                        // Matching is by code only and ignores case. An incoming preset whose name
                        // equals an existing name but whose code differs is still appended.
                        if (String.Compare(presets[iTest].Code, preset.Code, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            bFound = true;
                            break;
                        }
                        iTest++;
                    }
                    // Append value
                    if (!bFound && preset.IsValid && !String.IsNullOrEmpty(Strings.Trim(preset.Name)))
                    {
                        // Values are stored trimmed, but the incoming Flags are dropped. A synced
                        // preset therefore never reports IsStock or IsSpecial.
                        presets.Add(new RangePreset(Strings.Trim(preset.Code), Strings.Trim(preset.Name), Strings.Trim(preset.Range)));
                    }
                }
                // Duplicates within syncList are compared against the growing list, so only the
                // first valid entry for a code is kept.
                _RangePresets = presets.AsReadOnly();
            }
        }

        /// <summary>Gets the internal range identifier.</summary>
        /// <value>The range identifier.</value>
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }

        /// <summary>Gets the name of this range method.</summary>
        /// <value>The name of the range method.</value>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>Gets the range string.</summary>
        /// <value>The range string.</value>
        public string Range
        {
            get
            {
                return _Range;
            }
            set
            {
                _Range = value;
            }
        }

        /// <summary>Gets the range preset flags.</summary>
        /// <value>A combination flags which define the range preset.</value>
        public int Flags
        {
            get
            {
                return _Flags;
            }
            set
            {
                _Flags = value;
            }
        }

        /// <summary>Gets whether the range preset is a stock preset.</summary>
        /// <value>True if stock preset; otherwise false.</value>
        public bool IsStock
        {
            get
            {
                return this.Flags.HasFlag(STOCK_PRESET);
            }
        }

        /// <summary>Gets whether the range preset is a special preset.</summary>
        /// <value>True if special preset; otherwise false.</value>
        public bool IsSpecial
        {
            get
            {
                return this.Flags.HasFlag(SPECIAL_PRESET);
            }
        }

        /// <summary>Checks whether the preset definition is valid.</summary>
        public bool IsValid
        {
            get
            {
                // All three strings must be non-empty after trimming. The instance returned when a
                // lookup fails has null fields and is therefore invalid.
                return (
                    !String.IsNullOrEmpty(Strings.Trim(this.Code)) &&
                    !String.IsNullOrEmpty(Strings.Trim(this.Name)) &&
                    !String.IsNullOrEmpty(Strings.Trim(this.Range))
                );
            }
        }

        /// <summary>Initializes a new instance of the RangePreset class.</summary>
        /// <param name="code">The unique identifier of the preset.</param>
        /// <param name="name">The name of the preset.</param>
        /// <param name="range">The range definition.</param>
        public RangePreset(string code, string name, string range) : this()
        {
            // Flags stay 0 for presets built this way.
            this.Code = code;
            this.Name = name;
            this.Range = range;
        }
        internal RangePreset(XmlNode node) : this()
        {
            // Flags default to 0, so a stock entry without a flags attribute is neither stock nor
            // special by these properties.
            this.Flags = node.GetAttributeValueAsInteger("flags", 0);
            this.Code = node.GetAttributeValue("code", String.Empty);
            this.Name = node.GetAttributeValue("name", String.Empty);
            this.Range = node.GetAttributeValue("range", String.Empty);
        }
    }
}
