/*
 * Declares read-only string constants for scripts, all with a DP_ prefix. They cover base, result,
 * access and data types, security, ranges, the server time zone, model, currency, unit, time zone,
 * precision, calendars, workflow, source, and modification fields. Only getters are declared, so
 * scripts can read these names but not assign them. The strings themselves come from the
 * implementing class.
 */
using System;
using System.ComponentModel;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaConstants interface definition.
	/// </summary>
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaConstants
	{
		string DP_BASE_TYPE { get; }
		string DP_RESULT_TYPE { get; }
		string DP_ACCESS_TYPE { get; }
		string DP_SECURITY_PERMISSIONS { get; }
		string DP_DATA_TYPE_URI { get; }
		string DP_RANGE_URI { get; }
		/// <summary>
		/// The three range members differ only by their plain, requested or full qualifier, and
		/// each is a separate name a script can use.
		/// </summary>
		string DP_REQUESTED_RANGE_URI { get; }
		string DP_FULL_RANGE_URI { get; }
		string DP_SERVER_TIMEZONE { get; }
		string DP_FILL { get; }
		string DP_MODEL_URI { get; }
		string DP_MODEL_NAME { get; }
		string DP_MODEL_DESC { get; }
		string DP_CURRENCY_PROVIDER { get; }
		string DP_ALTERNATE_PROVIDER { get; }
		string DP_CURRENCY { get; }
		string DP_PERIOD_CODE { get; }
		string DP_FORWARD_FX_RULE { get; }
		string DP_UNIT { get; }
		string DP_TIMEZONE { get; }
		string DP_PRECISION { get; }
		string DP_HOLIDAY_CALENDAR { get; }
		string DP_ROLLOVER_CALENDAR { get; }
		string DP_WORKFLOW { get; }
		string DP_ISRELATIVE { get; }
		string DP_RESOURCE { get; }
		string DP_SOURCE { get; }
		string DP_PROCESSLOG { get; }
		string DP_MODIFIED_BY { get; }
		string DP_MODIFIED_DATE { get; }
		string DP_MODIFIED_REASON { get; }
		/// <summary>
		/// The DP_UNIT_ group is kept separate from DP_UNIT, so each unit detail has a name of its
		/// own.
		/// </summary>
		string DP_UNIT_TIMEPERIOD { get; }
		string DP_UNIT_DENSITY { get; }
		string DP_UNIT_ENERGYCONTENT { get; }
		string DP_UNIT_POWERWEIGHTRATIO { get; }
		string DP_UNIT_CUSTOMUNIT { get; }
		string DP_UNIT_CUSTOMFACTOR { get; }
		string DP_UNIT_VENDORUNIT { get; }
		string DP_UNIT_VENDORFACTOR { get; }
	}
}
