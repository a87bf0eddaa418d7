/*
 * Shared constants and lookup helpers. The constants are percent-delimited placeholder strings and
 * forward-contract field names. The helpers map a data type to its allowed version types, an
 * origin to its stock properties, and an auto-list placeholder to its enum type, minimum size and
 * calendar kind. GetAutoListEnumSize and GetAutoListEnumCalendarType both start from
 * GetAutoListEnumType, so a placeholder it does not recognise keeps the given size and gets
 * calendar value 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[ComVisible(false)]
	public static class Globals
	{
		public const string AUTOINS_CURRENT_DATETIME = "%CURRENT_DATETIME%";
		public const string AUTOINS_CURRENT_DATE = "%CURRENT_DATE%";
		/// <summary>
		/// GetAutoListEnumType and GetAutoListEnumCalendarType compare the Core.Strings.UCase form
		/// of their input against these values.
		/// </summary>
		public const string AUTOLST_CURRENCY = "%CURRENCY%";
		public const string AUTOLST_TIMEZONE = "%TIMEZONE%";
		public const string AUTOLST_UNIT = "%UNIT%";
		public const string AUTOLST_USER = "%USER%";
		public const string AUTOLST_WORKGROUP = "%WORKGROUP%";
		public const string AUTOLST_CALENDAR = "%CALENDAR%";
		public const string AUTOLST_HOLIDAYCALENDAR = "%HOLIDAY_CALENDAR%";
		public const string AUTOLST_ROLLOVERCALENDAR = "%ROLLOVER_CALENDAR%";
		public const string AUTOLST_USERDEFINED = "%USER_DEFINED%";

		public const string FCP_PREFIX = "FWD_";
		// Data types and origins the server knows that Base's BaseType and OriginKind do not list yet;
		// they take values past the last members.
		const BaseType PresetData = (BaseType)(1001);
		const BaseType EmailData = (BaseType)(1002);
		const BaseType ApprovalFlowDefData = (BaseType)(1003);
		const BaseType DynamicAddressData = (BaseType)(1004);
		const BaseType STable = (BaseType)(1005);
		const OriginKind InPlaceSeries = (OriginKind)(1001);
		const OriginKind TableSeries = (OriginKind)(1002);
		const OriginKind TableEvents = (OriginKind)(1003);
		const OriginKind DynamicRange = (OriginKind)(1004);
		const OriginKind FwdCurve = (OriginKind)(1005);

		public const string FORMULA_CATEGORY = "{FORMULA}";
		public const string UNKNOWN_CATEGORY = "{UNKNOWN}";
		/// <summary>
		/// Evaluates to "FWD_CONTRACT".
		/// </summary>
		public const string FWD_CONTRACT_VIEW = FCP_PREFIX + "CONTRACT";
		public const string FWD_CONTRACT_COMMODITY = "COMMODITY";
		public const string FWD_CONTRACT_PRODUCT = "PRODUCT";
		public const string FWD_CONTRACT_MARKETBASIS = "MARKETBASIS";
		public const string FWD_CONTRACT_SUPPLIER = "SUPPLIERCD";

		public static IEnumerable<VersionType> GetVersionTypes(BaseType type)
		{
			// Types that are not accessors get only None, and no other version type is added.
			if (!type.IsAccessor())
			{
				yield return VersionType.None;
				yield break;
			}

			// Accessor types always start with Freeform and always end with the two correction
			// snapshot types, with any type-specific entries in between; for example, EmailData
			// yields Freeform, AlwaysNew, SnapshotOnCorrections,
			// SnapshotWithLastTimeOnCorrections.
			yield return VersionType.Freeform;

			if (type == BaseType.Formula || type == PresetData)
			{
				yield return VersionType.SnapshotAndApply;
			}
			else if (type == EmailData)
			{
				yield return VersionType.AlwaysNew;
			}
			else if (type == ApprovalFlowDefData || type == DynamicAddressData)
			{
				yield return VersionType.Single;
				yield return VersionType.SnapshotAndApply;
				yield return VersionType.SnapshotChangedAndApply;
			}
			else if (type.IsSeries() || type.IsSparse() || type == BaseType.Event || type == STable)
			{
				yield return VersionType.Single;
				yield return VersionType.MultiSource;
				yield return VersionType.SnapshotAndApply;
				yield return VersionType.SnapshotChangedAndApply;
				yield return VersionType.AlwaysNew;
			}

			yield return VersionType.SnapshotOnCorrections;
			yield return VersionType.SnapshotWithLastTimeOnCorrections;
		}

		public static IEnumerable<PropertyItem> GetStockProperties(OriginKind origin, object filter = null)
		{
			// Unit factors for the origin and filter come first and the origin-specific properties
			// follow; origins not listed below get only the unit factors.
			foreach (PropertyItem unitFactor in BaseGlobals.GetUnitFactors<PropertyItem>(origin, filter))
				yield return unitFactor;

			switch (origin)
			{
				// InPlaceSeries, TableSeries and TableEvents share the same three String
				// properties.
				case InPlaceSeries:
				case TableSeries:
				case TableEvents:
					yield return new PropertyItem("Owner", BaseType.String);
					yield return new PropertyItem("Purpose", BaseType.String);
					yield return new PropertyItem("Reference", BaseType.String);
					break;

				case DynamicRange:
					yield return new PropertyItem("RangeUri", BaseType.Range);
					break;

				case FwdCurve:
					yield return new PropertyItem("quotecal", BaseType.Calendar);
					yield return new PropertyItem("rollcal", BaseType.Calendar);
					yield return new PropertyItem("ValidFrom", BaseType.DateTime);
					yield return new PropertyItem("ValidTo", BaseType.DateTime);
					break;
			}
		}

		public static IEnumerable<int> GetConvertibleDimensions(UnitDimension dimension) => BaseGlobals.GetConvertibleDimensions(dimension);

		/// <summary>
		/// Uses the same dimension as both source and target.
		/// </summary>
		public static IEnumerable<PropertyItem> GetUnitFactors(UnitDimension dimension) => GetUnitFactors(dimension, dimension);

		public static IEnumerable<PropertyItem> GetUnitFactors(UnitDimension from, UnitDimension to) => BaseGlobals.GetUnitFactors<PropertyItem>(from, to);

		public static int GetAutoListEnumSize(string autoList, int size)
		{
			// Raises the requested size to a floor for each type: for %USER%, a size of 40 becomes
			// 120 while 200 stays 200; lists that are not recognised keep the size as given.
			switch (GetAutoListEnumType(autoList))
			{
				case BaseType.TimeZone:
				case BaseType.Currency:
					return Math.Max(5, size);

				case BaseType.Unit:
					return Math.Max(60, size);

				case BaseType.User:
					return Math.Max(120, size);

				case BaseType.Workgroup:
					return Math.Max(50, size);

				case BaseType.Calendar:
					return Math.Max(110, size);

				default:
					return size;
			}
		}

		/// <summary>
		/// Non-calendar lists return 0; %HOLIDAY_CALENDAR% and %ROLLOVER_CALENDAR% map to their own
		/// kinds, and plain %CALENDAR% falls through to (CalendarBaseType)(-1).
		/// </summary>
		public static CalendarBaseType GetAutoListEnumCalendarType(string autoList) =>
			GetAutoListEnumType(autoList) != BaseType.Calendar ? 0 :
				Core.Strings.UCase(autoList) switch
				{
					AUTOLST_HOLIDAYCALENDAR => CalendarBaseType.Holiday,
					AUTOLST_ROLLOVERCALENDAR => CalendarBaseType.Rollover,
					_ => (CalendarBaseType)(-1),
				};

		public static BaseType GetAutoListEnumType(string autoList)
		{
			// Null, empty or whitespace input returns 0, which differs from the String returned
			// for non-blank text that matches no placeholder.
			if (String.IsNullOrWhiteSpace(autoList))
				return 0;

			switch (Core.Strings.UCase(autoList))
			{
				case AUTOLST_CURRENCY: return BaseType.Currency;
				case AUTOLST_TIMEZONE: return BaseType.TimeZone;
				case AUTOLST_UNIT: return BaseType.Unit;
				case AUTOLST_USER: return BaseType.User;
				case AUTOLST_WORKGROUP: return BaseType.Workgroup;
				case AUTOLST_CALENDAR:
				case AUTOLST_HOLIDAYCALENDAR:
				case AUTOLST_ROLLOVERCALENDAR: return BaseType.Calendar;
			}

			return BaseType.String;
		}
	}
}
