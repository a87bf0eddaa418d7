/*
 * Exposes application-wide display and behavior settings as static read-only properties and
 * formats values with them. Theme, color scheme and UI flags are read from SettingsManager on each
 * access. All other values live in private static fields that start at built-in defaults and are
 * refreshed by Recache. The static constructor initializes SettingsManager and then runs Recache
 * over every node, and Recache(key) routes a node key to the one group of fields it refreshes. The
 * Format methods apply the cached patterns through CoreGlobals and return their input unchanged if
 * that throws.
 */
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using Ixbetia.WinAPI;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ObteTo.Gdm.Settings
{
    public static class GlobalSettings
    {
        /// <summary>
        /// These forward to SettingsManager on every read, so they follow its current state, unlike
        /// the cached fields below, which change only when Recache runs.
        /// </summary>
        public static VisualTheme VisualTheme => SettingsManager.VisualTheme;
        public static VisualTheme DefaultVisualTheme => SettingsManager.DefaultVisualTheme;

        public static ColorScheme ColorScheme => SettingsManager.ColorScheme;
        public static ColorScheme DefaultColorScheme => SettingsManager.DefaultColorScheme;

        public static Color SchemeColor => SettingsManager.SchemeColor;
        public static Color DefaultSchemeColor => SettingsManager.DefaultSchemeColor;

        public static bool UseThemeColors => SettingsManager.UseThemeColors;
        public static bool UseThemeStyles => SettingsManager.UseThemeStyles;
        public static bool UseSystemFonts => SettingsManager.UseSystemFonts;
        public static bool RibbonUI => SettingsManager.RibbonUI;


        private static int _DefaultPageSize = 100;

        public static int DefaultPageSize => _DefaultPageSize;

        private static int _SearchPageSize = 1000;

        public static int SearchPageSize => _SearchPageSize;

        private static int _ReportPageSize = 50;

        public static int ReportPageSize => _ReportPageSize;

        private static bool _AutoConnect;

        public static bool AutoConnect => _AutoConnect;

        private static bool _ShowConnectionStatus = true;

        public static bool ShowConnectionStatus => _ShowConnectionStatus;

        /// <summary>
        /// Recache keeps this at 100 or more; a stored 30 is raised to 100, while the default 600
        /// stays as it is.
        /// </summary>
        private static int _LongProcessTimeout = 600;

        public static int LongProcessTimeout => _LongProcessTimeout;

        private static CachingMode _CachingMode = CachingMode.None;

        public static CachingMode CachingMode => _CachingMode;

        private static CharacterCasing _CodeCharacterCasing = CharacterCasing.Upper;

        public static CharacterCasing CodeCharacterCasing => _CodeCharacterCasing;

        public static string OnDateFormat => _OnDateFormat;

        public static string OnDayFormat => _OnDayFormat;

        public static string LongDateTimeFormat => _LongDateTimeFormat;

        public static string ShortDateTimeFormat => _ShortDateTimeFormat;

        public static string LongDateFormat => _LongDateFormat;

        public static string ShortDateFormat => _ShortDateFormat;

        public static string TimeFormat => _TimeFormat;

        public static string CurrencyFormat => _CurrencyFormat;

        /// <summary>
        /// Static initializers run in the order written, so the two combined patterns below see the
        /// three culture patterns already set; moved above them, they would read null and yield
        /// just a single space.
        /// </summary>
        private static string _TimeFormat = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
        private static string _LongDateFormat = DateTimeFormatInfo.CurrentInfo.LongDatePattern;
        private static string _ShortDateFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
        private static string _LongDateTimeFormat = _LongDateFormat + " " + _TimeFormat;
        private static string _ShortDateTimeFormat = _ShortDateFormat + " " + _TimeFormat;

        /// <summary>
        /// These are used as they stand unless the Formatting branch of Recache reads replacements;
        /// there, OnDateFormat may also hold a sentinel name that is resolved to a real pattern.
        /// </summary>
        private static string _OnDayFormat = "dd, ddd";
        private static string _OnDateFormat = "dd, ddd, MMM yyyy";

        /// <summary>
        /// The positive and negative sections are joined with a semicolon into one pattern for
        /// CoreGlobals.FormatDouble. The same literals are set again in Recache when formatting is
        /// not overridden.
        /// </summary>
        private static string _PosCurrencyFormat = "$1.1";
        private static string _NegCurrencyFormat = "-($1.1)";
        private static string _CurrencyFormat = _PosCurrencyFormat + ";" + _NegCurrencyFormat;

        /// <summary>
        /// Every Format method follows one pattern: it passes the value and a cached pattern to
        /// CoreGlobals and, if that throws for any reason, returns the original value unchanged.
        /// Callers therefore get either a formatted result or their own input, never an exception.
        /// </summary>
        public static object FormatCurrency(object value)
        {
            try
            {
                return CoreGlobals.FormatDouble(value, CurrencyFormat);
            }
            catch { }
            return value;
        }

        public static object FormatLongDateTime(object value)
        {
            try
            {
                return CoreGlobals.FormatDateTime(value, LongDateTimeFormat);
            }
            catch { }
            return value;
        }

        public static object FormatShortDateTime(object value)
        {
            try
            {
                return CoreGlobals.FormatDateTime(value, ShortDateTimeFormat);
            }
            catch { }
            return value;
        }

        public static object FormatTime(object value)
        {
            try
            {
                return CoreGlobals.FormatDateTime(value, TimeFormat);
            }
            catch { }
            return value;
        }

        public static object FormatLongDate(object value)
        {
            try
            {
                return CoreGlobals.FormatDateTime(value, LongDateFormat);
            }
            catch { }
            return value;
        }

        public static object FormatShortDate(object value)
        {
            try
            {
                return CoreGlobals.FormatDateTime(value, ShortDateFormat);
            }
            catch { }
            return value;
        }

        /// <summary>
        /// Readonly colors are fixed at type initialization. The preview color is not readonly
        /// because the VisualThemes branch of Recache replaces it.
        /// </summary>
        private static readonly Color _HighlightBackColor = Color.FromArgb(183, 219, 255);

        public static Color HighlightBackColor => _HighlightBackColor;

        private static readonly Color _HighlightForeColor = SystemColors.WindowText;

        public static Color HighlightForeColor => _HighlightForeColor;

        private static Color _PreviewForeColor = Color.FromArgb(75, 75, 75);

        public static Color PreviewForeColor => _PreviewForeColor;

        private static readonly Color _LostFocusSelectionBackColor = Color.FromArgb(232, 237, 242);

        public static Color LostFocusSelectionBackColor => _LostFocusSelectionBackColor;

        private static readonly Color _AlternatingBackColor = Color.FromArgb(240, 241, 242);

        public static Color AlternatingBackColor => _AlternatingBackColor;

        /// <summary>
        /// FromWin32 reads the integer in Windows COLORREF order, with red in the low byte, unlike
        /// the ARGB components used above.
        /// </summary>
        private static readonly Color _ExplorerTabColor = ColorTranslator.FromWin32(0xE4A88A);

        public static Color ExplorerTabColor => _ExplorerTabColor;

        private static readonly Color _SearchTabColor = ColorTranslator.FromWin32(0x9FCDBD);

        public static Color SearchTabColor => _SearchTabColor;

        private static int _AlertAutoHideInterval = 5;

        public static int AlertAutoHideInterval => _AlertAutoHideInterval;

        /// <summary>
        /// Derived on each read as 1000 times the interval, so the default 5 gives 5000.
        /// </summary>
        public static int AlertTimeout => _AlertAutoHideInterval * 1000;

        private static int _AlertDelayInterval = 3;

        public static int AlertDelayInterval => _AlertDelayInterval;

        private static bool _AlertGrouping = true;

        public static bool AlertGrouping => _AlertGrouping;

        private static TrayAlertAnimation _AlertAnimation = TrayAlertAnimation.SlideUp;

        public static TrayAlertAnimation AlertAnimation => _AlertAnimation;

        private static string _AlertSound = "System";

        public static string AlertSound => _AlertSound;

        private static string _AlertTheme = "System";

        public static string AlertTheme => _AlertTheme;

        private static bool _SmartLists = true;

        public static bool SmartLists => _SmartLists;

        private static bool _SmartDialogs = true;

        public static bool SmartDialogs => _SmartDialogs;

        private static bool _RememberView = true;

        public static bool RememberView => _RememberView;

        private static AutoCompleteMode _AutoCompleteMode = AutoCompleteMode.SuggestAppend;

        public static AutoCompleteMode AutoCompleteMode => _AutoCompleteMode;

        /// <summary>
        /// Runs once, before the first use of any member. SettingsManager must be initialized
        /// before Recache reads its nodes and values. Because field initializers run first, the
        /// values read here overwrite the built-in defaults.
        /// </summary>
        static GlobalSettings()
        {
            SettingsManager.Initialize();
            Recache();
        }

        /// <summary>
        /// Refreshes every group by passing the key of each node SettingsManager holds to
        /// Recache(key); a key that matches no pattern changes nothing.
        /// </summary>
        internal static void Recache()
        {
            SettingsManager.Nodes.GetNodes().ForEach(node => Recache(node.Key));
        }

        /// <summary>
        /// The key is tested against the group suffixes in the order written, and only the first
        /// matching branch runs. Each read passes the field's current value as the fallback
        /// argument.
        /// </summary>
        internal static void Recache(string key)
        {
            if (key.Like("*.Environment", true))
            {
                _DefaultPageSize = SettingsManager.GetValueAsInteger("DefaultPageSize", _DefaultPageSize);
                _SearchPageSize = SettingsManager.GetValueAsInteger("SearchPageSize", _SearchPageSize);
                _ReportPageSize = SettingsManager.GetValueAsInteger("ReportPageSize", _ReportPageSize);
                _RememberView = SettingsManager.GetValueAsBoolean("RememberView", _RememberView);
                // The stored integer is cast straight to the enum, and the cast does no range
                // check, so an unknown number becomes an undefined CachingMode value.
                _CachingMode = (CachingMode)SettingsManager.GetValueAsInteger("CachingMode", (int)_CachingMode);
                _AutoConnect = SettingsManager.GetValueAsBoolean("AutoConnect", _AutoConnect);
                // The stored setting name differs from the property name here.
                _ShowConnectionStatus = SettingsManager.GetValueAsBoolean("ShowServerConnectionStatus", _ShowConnectionStatus);
                _LongProcessTimeout = SettingsManager.GetValueAsInteger("LongProcessTimeout", _LongProcessTimeout);
                // This sets a lower limit only; there is no upper limit.
                if (_LongProcessTimeout < 100)
                {
                    _LongProcessTimeout = 100;
                }
            }
            else if (key.Like("*.Formatting", true))
            {
                // Without the override, every pattern is reset to the current culture and the
                // built-in currency text, which discards any earlier override.
                if (SettingsManager.GetValueAsBoolean("OverrideFormatting", false))
                {
                    _LongDateFormat = SettingsManager.GetValueAsString("LongDateFormat", _LongDateFormat);
                    _ShortDateFormat = SettingsManager.GetValueAsString("ShortDateFormat", _ShortDateFormat);
                    _TimeFormat = SettingsManager.GetValueAsString("TimeFormat", _TimeFormat);

                    _PosCurrencyFormat = SettingsManager.GetValueAsString("PositiveCurrencyFormat", _PosCurrencyFormat);
                    _NegCurrencyFormat = SettingsManager.GetValueAsString("NegativeCurrencyFormat", _NegCurrencyFormat);

                    // Separators apply only to the short date pattern and only to slashes in it.
                    // For example, M/d/yyyy becomes M-d-yyyy with 1 and M.d.yyyy with 2; any other
                    // value leaves it unchanged.
                    switch (SettingsManager.GetValueAsInteger("DateSeparator", 0))
                    {
                        case 1:
                            _ShortDateFormat = _ShortDateFormat.Replace("/", "-");
                            break;
                        case 2:
                            _ShortDateFormat = _ShortDateFormat.Replace("/", ".");
                            break;
                    }

                    // Only value 1 changes the time pattern, for example HH:mm:ss to HH.mm.ss. The
                    // combined date-time patterns are built after this step, so they pick up the
                    // change.
                    if (SettingsManager.GetValueAsInteger("TimeSeparator", 0) == 1)
                    {
                        _TimeFormat = _TimeFormat.Replace(":", ".");
                    }
                }
                else
                {
                    _PosCurrencyFormat = "$1.1";
                    _NegCurrencyFormat = "-($1.1)";
                    _TimeFormat = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                    _LongDateFormat = DateTimeFormatInfo.CurrentInfo.LongDatePattern;
                    _ShortDateFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                }

                // Rebuilt on both paths, so the combined patterns always match the parts just
                // chosen.
                _LongDateTimeFormat = _LongDateFormat + " " + _TimeFormat;
                _ShortDateTimeFormat = _ShortDateFormat + " " + _TimeFormat;

                _CurrencyFormat = _PosCurrencyFormat + ";" + _NegCurrencyFormat;

                // These are read whether or not formatting is overridden.
                _OnDateFormat = SettingsManager.GetValueAsString("OnDateFormat", _OnDateFormat);
                _OnDayFormat = SettingsManager.GetValueAsString("OnDayFormat", _OnDayFormat);

                // Two sentinel strings stand for the resolved long or short date pattern;
                // OnDayFormat gets no such substitution.
                if (_OnDateFormat.Equals("Long Date Format"))
                {
                    _OnDateFormat = _LongDateFormat;
                }
                else if (_OnDateFormat.Equals("Short Date Format"))
                {
                    _OnDateFormat = _ShortDateFormat;
                }
            }
            else if (key.Like("*.ErrorReporting", true))
            {
                // Each line updates one flag of ErrorReport.Options from its own boolean setting,
                // which defaults to false.
                ErrorReport.Options = (ErrorReportOption)((int)ErrorReport.Options).SetFlag((int)ErrorReportOption.SaveErrors, SettingsManager.GetValueAsBoolean("UseErrorReport", false));
                ErrorReport.Options = (ErrorReportOption)((int)ErrorReport.Options).SetFlag((int)ErrorReportOption.LogErrors, SettingsManager.GetValueAsBoolean("LogErrors", false));
                ErrorReport.Options = (ErrorReportOption)((int)ErrorReport.Options).SetFlag((int)ErrorReportOption.SendErrors, SettingsManager.GetValueAsBoolean("SendErrors", false));
            }
            else if (key.Like("*.Alerts", true))
            {
                _AlertAutoHideInterval = SettingsManager.GetValueAsInteger("AlertAutoHideInterval", _AlertAutoHideInterval);
                _AlertDelayInterval = SettingsManager.GetValueAsInteger("AlertDelayInterval", _AlertDelayInterval);
                // As with CachingMode, the integer is cast to the enum without a range check.
                _AlertAnimation = (TrayAlertAnimation)SettingsManager.GetValueAsInteger("AlertAnimation", (int)_AlertAnimation);
                _AlertSound = SettingsManager.GetValueAsString("AlertSound", _AlertSound);
                _AlertTheme = SettingsManager.GetValueAsString("AlertTheme", _AlertTheme);
                _AlertGrouping = SettingsManager.GetValueAsBoolean("AlertGrouping", _AlertGrouping);
            }
            else if (key.Like("*.VisualThemes", true))
            {
                _SmartDialogs = SettingsManager.GetValueAsBoolean("SmartDialogs", _SmartDialogs);
                _SmartLists = SettingsManager.GetValueAsBoolean("SmartLists", _SmartLists);
                _AutoCompleteMode = (AutoCompleteMode)SettingsManager.GetValueAsInteger("AutoCompleteMode", (int)_AutoCompleteMode);

                // The preview text color changes only when InitializeVisualTheme returns true:
                // lighter gray (150) for the Black theme, darker gray (75) otherwise.
                if (SettingsManager.InitializeVisualTheme(DefaultVisualTheme, DefaultColorScheme))
                {
                    _PreviewForeColor = VisualTheme == VisualTheme.Black ? Color.FromArgb(150, 150, 150) : Color.FromArgb(75, 75, 75);
                }
            }
        }
    }
}
