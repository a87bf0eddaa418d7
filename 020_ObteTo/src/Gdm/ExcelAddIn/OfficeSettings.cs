/*
 * Holds the add-in's preferences as static properties whose initializers match the fallbacks
 * Initialize passes to SettingsManager, so a value reads the same before Initialize as after it
 * for a key that is not stored. Most keys are the property name with "Xla" in front, but
 * ShowSaveDialog is read from "XlaShowSave" and ShowDisconnectWarning from a key with no prefix.
 */
using System;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.ExcelAddIn
{
    /// <summary>
    /// The add-in's settings, as the Gcb add-in's OfficeSettings keeps its own:
    /// Initialize reads each one from the settings store (the "Xla" keys); until then and for a key
    /// not stored they hold their defaults.
    /// </summary>
    internal static class OfficeSettings
    {
        internal static bool AutoConnect { get; set; }

        /// <summary>
        /// The default of 100 is repeated as the fallback in Initialize; change both together or a
        /// missing key gives a different count before and after Initialize.
        /// </summary>
        internal static int BlockCount { get; set; } = 100;

        internal static bool ClearBlock { get; set; }

        internal static bool ClearContents { get; set; }

        internal static bool ClearInvalidModel { get; set; }

        /// <summary>
        /// DateTime.MinValue is both the initial value and the fallback, so an unset preference
        /// sets no lower date bound.
        /// </summary>
        internal static DateTime CurveValueMinDate { get; set; } = DateTime.MinValue;

        internal static bool DataRange { get; set; }

        internal static int GdmCurveValueOffset { get; set; }

        internal static bool IgnoreEmptySpace { get; set; }

        internal static bool IncludeUnseen { get; set; }

        internal static int ProfileValueDailyOffset { get; set; }

        internal static int ProfileValueHourlyOffset { get; set; }

        /// <summary>
        /// Holds an ExcelTimezone value (0 None, 1 UTC) for reads; SaveTimezone below does the same
        /// for saves.
        /// </summary>
        internal static int ReadTimezone { get; set; }

        internal static int SaveTimezone { get; set; }

        internal static bool RefreshFunctions { get; set; }

        internal static bool ReverseOrder { get; set; }

        /// <summary>
        /// Stored as an int and cast back in Initialize.
        /// </summary>
        internal static SearchOption SearchOptions { get; set; } = SearchOption.None;

        /// <summary>
        /// Set from GlobalSettings when the class is first used; Initialize reads GlobalSettings
        /// again as its fallback, so a change there between those two moments shows up only after
        /// Initialize.
        /// </summary>
        internal static string ShortDateFormat { get; set; } = GlobalSettings.ShortDateFormat;

        internal static string ShortDateTimeFormat { get; set; } = GlobalSettings.ShortDateTimeFormat;

        internal static bool ShowDateTimeInfo { get; set; }

        internal static bool ShowDatedVersions { get; set; }

        /// <summary>
        /// Starts true, so the warning shows until the stored value says otherwise.
        /// </summary>
        internal static bool ShowDisconnectWarning { get; set; } = true;

        internal static bool ShowHeader { get; set; } = true;

        /// <summary>
        /// Read from the key "XlaShowSave", not "XlaShowSaveDialog".
        /// </summary>
        internal static bool ShowSaveDialog { get; set; } = true;

        internal static bool ShowStatus { get; set; }

        internal static bool ShowVersionInfo { get; set; }

        internal static bool WrapText { get; set; }

        /// <summary>
        /// The five colour settings default to 0 and are stored as plain ints.
        /// </summary>
        internal static int UncheckedColor { get; set; }

        internal static int ValidColor { get; set; }

        internal static int PlausibleColor { get; set; }

        internal static int FailedColor { get; set; }

        internal static int IgnoredColor { get; set; }

        /// <summary>
        /// Overwrites every property from the store on each call, so a value set in code since the
        /// last call is lost.
        /// </summary>
        public static void Initialize()
        {
            AutoConnect = SettingsManager.GetValueAsBoolean("XlaAutoConnect", false);
            BlockCount = SettingsManager.GetValueAsInteger("XlaBlockCount", 100);
            ClearBlock = SettingsManager.GetValueAsBoolean("XlaClearBlock", false);
            ClearContents = SettingsManager.GetValueAsBoolean("XlaClearContents", false);
            ClearInvalidModel = SettingsManager.GetValueAsBoolean("XlaClearInvalidModel", false);
            CurveValueMinDate = SettingsManager.GetValueAsDateTime("XlaCurveValueMinDate", DateTime.MinValue);
            DataRange = SettingsManager.GetValueAsBoolean("XlaDataRange", false);
            GdmCurveValueOffset = SettingsManager.GetValueAsInteger("XlaGdmCurveValueOffset", 0);
            IgnoreEmptySpace = SettingsManager.GetValueAsBoolean("XlaIgnoreEmptySpace", false);
            IncludeUnseen = SettingsManager.GetValueAsBoolean("XlaIncludeUnseen", false);
            ProfileValueDailyOffset = SettingsManager.GetValueAsInteger("XlaProfileValueDailyOffset", 0);
            ProfileValueHourlyOffset = SettingsManager.GetValueAsInteger("XlaProfileValueHourlyOffset", 0);
            ReadTimezone = SettingsManager.GetValueAsInteger("XlaReadTimezone", 0);
            SaveTimezone = SettingsManager.GetValueAsInteger("XlaSaveTimezone", 0);
            RefreshFunctions = SettingsManager.GetValueAsBoolean("XlaRefreshFunctions", false);
            ReverseOrder = SettingsManager.GetValueAsBoolean("XlaReverseOrder", false);
            // The cast does not check the stored int, so an undefined value is kept as it is.
            SearchOptions = (SearchOption)SettingsManager.GetValueAsInteger("XlaSearchOptions", (int)SearchOption.None);
            ShortDateFormat = SettingsManager.GetValueAsString("XlaShortDateFormat", GlobalSettings.ShortDateFormat);
            ShortDateTimeFormat = SettingsManager.GetValueAsString("XlaShortDateTimeFormat", GlobalSettings.ShortDateTimeFormat);
            ShowDateTimeInfo = SettingsManager.GetValueAsBoolean("XlaShowDateTimeInfo", false);
            ShowDatedVersions = SettingsManager.GetValueAsBoolean("XlaShowDatedVersions", false);
            // The only key read without the "Xla" prefix.
            ShowDisconnectWarning = SettingsManager.GetValueAsBoolean("ShowDisconnectWarning", true);
            ShowHeader = SettingsManager.GetValueAsBoolean("XlaShowHeader", true);
            ShowSaveDialog = SettingsManager.GetValueAsBoolean("XlaShowSave", true);
            ShowStatus = SettingsManager.GetValueAsBoolean("XlaShowStatus", false);
            ShowVersionInfo = SettingsManager.GetValueAsBoolean("XlaShowVersionInfo", false);
            WrapText = SettingsManager.GetValueAsBoolean("XlaWrapText", false);
            UncheckedColor = SettingsManager.GetValueAsInteger("XlaUncheckedColor", 0);
            ValidColor = SettingsManager.GetValueAsInteger("XlaValidColor", 0);
            PlausibleColor = SettingsManager.GetValueAsInteger("XlaPlausibleColor", 0);
            FailedColor = SettingsManager.GetValueAsInteger("XlaFailedColor", 0);
            IgnoredColor = SettingsManager.GetValueAsInteger("XlaIgnoredColor", 0);
        }
    }
}
