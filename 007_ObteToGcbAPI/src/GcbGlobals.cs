/*
 * Holds shared string constants (name prefixes, data source names and property keys) and a few
 * helpers that convert rounding methods to and from text and pass unit and property queries on to
 * BaseGlobals. The rounding helpers go through CurveRoundingMethod, matching RoundingMethod by
 * numeric value, so the two enums must keep matching numbers for round trips to hold. The unit and
 * property helpers add no logic of their own and return whatever BaseGlobals yields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ObteTo.Gdm.Base;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [ComVisible(false)]
    public static class GcbGlobals
    {
        public const string DEFINITION_PREFIX = "DEFINITION.";

        public const string USERDEFINED_PREFIX = "UDP.";

        public const string ABS_ABSOLUTES = "ABSOLUTES";

        public const string ABS_ANY = "ANY";
        public const string ABS_RELATIVES = "RELATIVES";

        /// <summary>
        /// Constant concatenation is resolved at compile time, so this is "DEFINITION.RULESIMPLE";
        /// changing DEFINITION_PREFIX changes this key too, and callers compiled against the old
        /// value keep the old string.
        /// </summary>
        public const string RULE_SIMPLE = DEFINITION_PREFIX + "RULESIMPLE";

        public const string PERSONAL_DATA = "PERSONAL";

        public const string DATAHUB_DATA = "DATAHUB";
        public const string MARKETVIEW_DATA = "MARKETVIEW";

        public const string FCP_PREFIX = "FWD_";

        internal const string DISABLE_BUILD_FOR_NON_QUOTING_DAYS = "DisableBuildForNonQuotingDays";

        /// <summary>
        /// Browsable controls whether a property grid or designer shows the member; true keeps
        /// these keys visible.
        /// </summary>
        [Browsable(true)]
        public const string DP_CURRENCY_PROVIDER = "CurrencyProvider";

        [Browsable(true)]
        public const string DP_ALTERNATE_PROVIDER = "AlternateProvider";

        /// <summary>
        /// Marked not browsable, so designers hide the forward FX rule key while code can still use
        /// it.
        /// </summary>
        [Browsable(false)]
        public const string DP_FORWARD_FX_RULE = "ForwardFXRule";

        [Browsable(true)]
        internal const string DP_BASECURRENCY = "BASECURRCD";

        [Browsable(true)]
        internal const string DP_UNITSCODE = "UNITSCD";

        [Browsable(true)]
        public const string DP_CURRENCY = "Currency";

        [Browsable(true)]
        public const string DP_PERIOD_CODE = "PeriodCode";

        [Browsable(true)]
        public const string DP_UNIT = "Unit";

        [Browsable(true)]
        public const string DP_TIMEZONE = "TimeZone";

        [Browsable(true)]
        public const string DP_PRECISION = "Precision";

        [Browsable(true)]
        public const string DP_ROUNDMODE = "RoundMode";

        [Browsable(true)]
        public const string DP_HOLIDAY_CALENDAR = "holcal";

        [Browsable(true)]
        public const string DP_QUOTING_CALENDAR = "quotecal";

        [Browsable(true)]
        public const string DP_ROLLOVER_CALENDAR = "rollcal";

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

        [Browsable(true)]
        public const string DP_COMMODITIES = "Commodities";

        [Browsable(true)]
        public const string DP_ROLES = "Roles";

        public static string GetRoundingMethod(RoundingMethod value)
        {
            // The cast keeps the numeric value, so the name printed is the CurveRoundingMethod
            // member with that number; a number with no named member comes back as its digits,
            // such as "7".
            return ((CurveRoundingMethod)value).ToString();
        }

        public static RoundingMethod GetRoundingMethod(string value)
        {
            // Names are compared ignoring case, so "X" and "x" match the same member. When nothing
            // matches, including for null, FirstOrDefault gives default(CurveRoundingMethod),
            // numeric 0, which is cast back as RoundingMethod 0 rather than raising an error.
            return (RoundingMethod)Enum.GetValues(typeof(CurveRoundingMethod)).Cast<CurveRoundingMethod>().FirstOrDefault(p => string.Compare(p.ToString(), value, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public static IEnumerable<PropertyItem> GetStockProperties(OriginKind origin, object filter = null)
        {
            // Because this is an iterator, BaseGlobals is not called until the caller starts
            // enumerating, and it is called again on each new enumeration.
            foreach (var p in BaseGlobals.GetUnitFactors<PropertyItem>(origin, filter))
            {
                yield return p;
            }

            // Only assets get the two list properties, and they always come after the base items.
            // Base's OriginKind has no asset origin, so this branch can't be reached and is kept
            // as a comment (BaseList is Base's StringVector: lists of commodity and role codes).
            //if (origin == OriginKind.Asset)
            //{
            //    yield return new PropertyItem(DP_COMMODITIES, BaseType.StringVector);
            //    yield return new PropertyItem(DP_ROLES, BaseType.StringVector);
            //}
        }

        public static IEnumerable<int> GetConvertibleDimensions(UnitDimension dimension)
        {
            return BaseGlobals.GetConvertibleDimensions(dimension);
        }

        public static IEnumerable<PropertyItem> GetUnitFactors(UnitDimension dimension)
        {
            // Passes the same dimension as both source and target to the two-argument overload.
            return GetUnitFactors(dimension, dimension);
        }

        public static IEnumerable<PropertyItem> GetUnitFactors(UnitDimension from, UnitDimension to)
        {
            return BaseGlobals.GetUnitFactors<PropertyItem>(from, to);
        }
    }
}
