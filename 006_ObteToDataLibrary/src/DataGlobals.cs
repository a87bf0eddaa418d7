/*
 * Gathers the string keys shared across the library, each a compile-time constant tagged Browsable
 * true or false, so every caller uses one spelling per key. Because they are const, their values
 * are copied into the calling assemblies at compile time. A changed value reaches those assemblies
 * only after they are rebuilt. The class is static and hidden from COM, so only .NET code can
 * reach it.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// ComVisible(false) keeps this class out of COM type information, unlike the enums beside it,
    /// which carry fixed COM Guids.
    /// </summary>
    [ComVisible(false)]
    public static class DataGlobals
    {
        /// <summary>
        /// The Browsable flag on each key is metadata that code can read through reflection to
        /// decide whether to show the key; it never changes the string value itself.
        /// </summary>
        [Browsable(true)]
        public const string DP_BASE_TYPE = "BaseType";

        [Browsable(true)]
        public const string DP_RESULT_TYPE = "ResultType";

        /// <summary>
        /// Access, permission and type keys are marked not browsable, which flags them as internal
        /// rather than meant for display.
        /// </summary>
        [Browsable(false)]
        public const string DP_ACCESS_TYPE = "AccessType";

        [Browsable(false)]
        public const string DP_ACCESS_CLASS = "AccessClass";

        [Browsable(false)]
        public const string DP_SECURITY_PERMISSIONS = "Permissions";

        [Browsable(false)]
        public const string DP_DATA_TYPE_URI = "DataTypeUri";

        [Browsable(false)]
        public const string DP_DATA_TYPE = "DataType";

        [Browsable(false)]
        public const string DP_TEMPLATE_URI = "TemplateUri";

        [Browsable(true)]
        public const string DP_RANGE_URI = "RangeUri";

        [Browsable(true)]
        public const string DP_REQUESTED_RANGE_URI = "RequestedRangeUri";

        [Browsable(true)]
        public const string DP_FULL_RANGE_URI = "FullRangeUri";

        [Browsable(false)]
        public const string DP_SERVER_TIMEZONE = "ServerTimeZone";

        [Browsable(false)]
        public const string DP_FILL = "Fill";

        /// <summary>
        /// This value is upper case with an underscore, unlike most keys, which match their member
        /// name in mixed case, so code comparing raw strings must use it exactly.
        /// </summary>
        [Browsable(true)]
        public const string DP_SPOT_URI = "SPOT_URI";

        [Browsable(false)]
        public const string DP_CONVERSION = "Conversion";

        [Browsable(true)]
        public const string DP_MODEL_URI = "ModelUri";

        [Browsable(true)]
        public const string DP_MODEL_NAME = "ModelName";

        [Browsable(true)]
        public const string DP_MODEL_DESC = "ModelDescription";

        [Browsable(false)]
        public const string DP_DISPLAY_NAME = "DisplayName";

        [Browsable(true)]
        public const string DP_ALIAS_URI = "AliasUri";

        [Browsable(true)]
        public const string DP_CURRENCY_PROVIDER = "CurrencyProvider";

        [Browsable(true)]
        public const string DP_ALTERNATE_PROVIDER = "AlternateProvider";

        [Browsable(true)]
        public const string DP_CURRENCY = "Currency";

        [Browsable(true)]
        public const string DP_PERIOD_CODE = "PeriodCode";

        [Browsable(false)]
        public const string DP_FORWARD_FX_RULE = "ForwardFXRule";

        [Browsable(true)]
        public const string DP_UNIT = "Unit";

        [Browsable(true)]
        public const string DP_TIMEZONE = "TimeZone";

        [Browsable(true)]
        public const string DP_PRECISION = "Precision";

        [Browsable(true)]
        public const string DP_ROUNDMODE = "RoundMode";

        /// <summary>
        /// The three calendar keys store short lower-case strings that differ from their constant
        /// names, so code matching keys by value must use these strings and not the names.
        /// </summary>
        [Browsable(true)]
        public const string DP_HOLIDAY_CALENDAR = "holcal";

        [Browsable(true)]
        public const string DP_QUOTING_CALENDAR = "quotecal";

        [Browsable(true)]
        public const string DP_ROLLOVER_CALENDAR = "rollcal";

        [Browsable(false)]
        public const string DP_WORKFLOW = "Workflow";

        [Browsable(true)]
        public const string DP_ISRELATIVE = "IsRelative";

        [Browsable(false)]
        public const string DP_VALIDFROM = "ValidFrom";

        [Browsable(false)]
        public const string DP_VALIDTO = "ValidTo";

        /// <summary>
        /// Three tenor keys sit side by side: all, absolute and relative; they are hidden like the
        /// validity range keys above them.
        /// </summary>
        [Browsable(false)]
        public const string DP_ALLTENORS = "AllTenors";

        [Browsable(false)]
        public const string DP_ABSTENORS = "AbsTenors";

        [Browsable(false)]
        public const string DP_RELTENORS = "RelTenors";

        [Browsable(false)]
        public const string DP_RESOURCE = "Resource";

        [Browsable(false)]
        public const string DP_SOURCE = "Source";

        [Browsable(false)]
        public const string DP_PROCESSLOG = "ProcessLog";

        [Browsable(true)]
        public const string DP_MODIFIED_BY = "ModifiedBy";

        [Browsable(true)]
        public const string DP_MODIFIED_DATE = "ModifiedDate";

        [Browsable(true)]
        public const string DP_MODIFIED_REASON = "ModifiedReason";

        [Browsable(true)]
        public const string DP_STATUS = "Status";

        [Browsable(true)]
        public const string DP_LOCKED = "Locked";

        /// <summary>
        /// The unit keys carry UNIT_ in their constant names but not in their values, for example
        /// DP_UNIT_TIMEPERIOD gives "TimePeriod", so the names cannot be used to build the strings.
        /// </summary>
        [Browsable(true)]
        public const string DP_UNIT_TIMEPERIOD = "TimePeriod";

        [Browsable(true)]
        public const string DP_UNIT_DENSITY = "Density";

        [Browsable(true)]
        public const string DP_UNIT_ENERGYCONTENT = "EnergyContent";

        [Browsable(true)]
        public const string DP_UNIT_POWERWEIGHTRATIO = "PowerWeightRatio";

        [Browsable(true)]
        public const string DP_UNIT_CUSTOMUNIT = "CustomUnit";

        [Browsable(true)]
        public const string DP_UNIT_CUSTOMFACTOR = "CustomFactor";

        [Browsable(true)]
        public const string DP_UNIT_VENDORUNIT = "VendorUnit";

        [Browsable(true)]
        public const string DP_UNIT_VENDORFACTOR = "VendorFactor";

        /// <summary>
        /// EditorBrowsable(Never) hides this key from IDE completion while Browsable(true) still
        /// marks it for display; code that names it directly keeps compiling.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(true)]
        public const string DP_PROFILENAME = "ProfileName";

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(true)]
        public const string DP_ONDATE = "OnDate";
    }
}
