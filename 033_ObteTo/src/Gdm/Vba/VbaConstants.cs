/*
 * Exposes fixed key strings as read-only properties, so COM scripts can reach them through the
 * _VbaConstants interface. Each getter returns the same literal on every call and holds no state.
 */
using System.Runtime.InteropServices;

using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Vba
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaConstants))]
    [Guid("D2BEE8DE-8F40-468F-BD46-3A5BD29209B0")]
    public class VbaConstants : _VbaConstants
	{
        /// <summary>
        /// The returned text does not always follow the property name: DP_SECURITY_PERMISSIONS
        /// returns "Permissions" and DP_MODEL_DESC returns "ModelDescription", so code that matches
        /// keys must compare against the returned value.
        /// </summary>
        public string DP_BASE_TYPE { get { return "BaseType"; } }
        public string DP_RESULT_TYPE { get { return "ResultType"; } }
        public string DP_ACCESS_TYPE { get { return "AccessType"; } }
        public string DP_SECURITY_PERMISSIONS { get { return "Permissions"; } }

        /// <summary>
        /// Most keys from here are the property name without DP_ in PascalCase, for example
        /// DP_RANGE_URI gives "RangeUri"; the two calendar keys below are the exception.
        /// </summary>
        public string DP_DATA_TYPE_URI { get { return "DataTypeUri"; } }
        public string DP_RANGE_URI { get { return "RangeUri"; } }
        public string DP_REQUESTED_RANGE_URI { get { return "RequestedRangeUri"; } }
        public string DP_FULL_RANGE_URI { get { return "FullRangeUri"; } }
        public string DP_SERVER_TIMEZONE { get { return "ServerTimeZone"; } }
        public string DP_FILL { get { return "Fill"; } }
        public string DP_MODEL_URI { get { return "ModelUri"; } }
        public string DP_MODEL_NAME { get { return "ModelName"; } }
        public string DP_MODEL_DESC { get { return "ModelDescription"; } }
        public string DP_CURRENCY_PROVIDER { get { return "CurrencyProvider"; } }
        public string DP_ALTERNATE_PROVIDER { get { return "AlternateProvider"; } }
        public string DP_CURRENCY { get { return "Currency"; } }
        public string DP_PERIOD_CODE { get { return "PeriodCode"; } }
        public string DP_FORWARD_FX_RULE { get { return "ForwardFXRule"; } }
        public string DP_UNIT { get { return "Unit"; } }
        public string DP_TIMEZONE { get { return "TimeZone"; } }
        public string DP_PRECISION { get { return "Precision"; } }
        /// <summary>
        /// Unlike the PascalCase keys around them, these two return short lowercase text, so change
        /// them only together with whatever reads those keys.
        /// </summary>
        public string DP_HOLIDAY_CALENDAR { get { return "holcal"; } }
        public string DP_ROLLOVER_CALENDAR { get { return "rollcal"; } }
        public string DP_WORKFLOW { get { return "Workflow"; } }
        public string DP_ISRELATIVE { get { return "IsRelative"; } }

        public string DP_RESOURCE { get { return "Resource"; } }
        public string DP_SOURCE { get { return "Source"; } }
        public string DP_PROCESSLOG { get { return "ProcessLog"; } }
        public string DP_MODIFIED_BY { get { return "ModifiedBy"; } }
        public string DP_MODIFIED_DATE { get { return "ModifiedDate"; } }
        public string DP_MODIFIED_REASON { get { return "ModifiedReason"; } }
        /// <summary>
        /// The DP_UNIT_ group drops the UNIT part from its values, so DP_UNIT_TIMEPERIOD yields
        /// "TimePeriod" and DP_UNIT_VENDORFACTOR yields "VendorFactor".
        /// </summary>
        public string DP_UNIT_TIMEPERIOD { get { return "TimePeriod"; } }
        public string DP_UNIT_DENSITY { get { return "Density"; } }
        public string DP_UNIT_ENERGYCONTENT { get { return "EnergyContent"; } }
        public string DP_UNIT_POWERWEIGHTRATIO { get { return "PowerWeightRatio"; } }
        public string DP_UNIT_CUSTOMUNIT { get { return "CustomUnit"; } }
        public string DP_UNIT_CUSTOMFACTOR { get { return "CustomFactor"; } }
        public string DP_UNIT_VENDORUNIT { get { return "VendorUnit"; } }
        public string DP_UNIT_VENDORFACTOR { get { return "VendorFactor"; } }
    }
}
