/*
 * Keeps the application's settings in memory and links them to the Windows registry and the
 * options dialogs. Setting items are held in a case-insensitive key dictionary and in a tree of
 * setting nodes, beside lookup tables for quick lists, help text and reset text. Every public
 * accessor and dialog launcher calls Initialize before it touches that state. Attach and Detach
 * add or remove settings at runtime from XML or a key, and then prune emptied nodes and orphaned
 * lookup entries. Raw registry values are read and written under HKCU at AppRootPath plus a
 * section. Failures there are swallowed and turned into defaults.
 */
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using Microsoft.Win32;
using Registry = Microsoft.Win32.Registry;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using XtremePropertyGrid;

namespace ObteTo.Gdm.Settings
{
  public static partial class SettingsManager
  {
    /// <summary>
    /// Root of the setting tree; ContainsKey, FindItem and ToggleVisibility search it alongside
    /// _Items.
    /// </summary>
    private static readonly SettingNodes _Nodes;
    /// <summary>
    /// Flat index of setting items by key, compared without regard to case; GetValue and SetValue
    /// only see items listed here.
    /// </summary>
    private static readonly Dictionary<string, SettingItem> _Items;
    /// <summary>
    /// Value/label lists keyed by item key or by an item's Url; they fill combo boxes, list boxes
    /// and property grid constraints and validate EnumFlag values.
    /// </summary>
    private static readonly Dictionary<string, KeyValuePair<int, string>[]> _QuickLists;
    private static readonly Dictionary<string, string> _HelpInfos;
    private static readonly Dictionary<string, string> _ResetInfos;
    /// <summary>
    /// In-memory cookie store; nothing here writes it to the registry.
    /// </summary>
    private static readonly Dictionary<string, string> _Cookies;
    private static readonly string _AppRootPath;
    private static string _UserSettingsPath;
    /// <summary>
    /// Created on first AddAction; it stays null until then, so HasActions checks for null as well
    /// as count.
    /// </summary>
    private static Dictionary<Type, Action<Control>> _Actions;
    /// <summary>
    /// Per-dialog callback; ShowOptions clears it before and after the dialog so it does not carry
    /// over from one dialog session to the next.
    /// </summary>
    private static DialogActionEventHandler _Callback;
    private static XmlNode _AppSettings;
    private static string _SettingsKey;
    private static string _StateInfoKey;
    private static string[] _HideKeys;
    private static bool _Initialized;
    /// <summary>
    /// Set by SetValue when an item reports a change; nothing in this part sets it back to false
    /// except the Changed setter.
    /// </summary>
    private static bool _Changed;
    private static List<OnSettingPageEventHandler> e_OnImageReqLst;
    private static List<OnSettingPageEventHandler> e_OnHelpTextReqLst;
    private static List<OnSettingPageEventHandler> e_OnHelpReqLst;
    private static List<OnSettingPageEventHandler> e_OnResetTextReq;
    private static List<OnSettingPageEventHandler> e_OnValueReq;
    private static List<OnSettingPageEventHandler> e_OnPageReq;
    private static List<OnOptionPageEventHandler> e_OnPageAction;
    private static List<OnSettingPageEventHandler> e_OnPageClose;
    private static List<OnSettingPageEventHandler> e_OnReset;
    private static List<OnSettingPageEventHandler> e_OnChange;
    private static List<OnSettingPageEventHandler> e_OnChanging;
    private static List<EventHandler> e_OnClose;
    private static SettingsManager.SyncSink _SyncSink;
    private static bool _RibbonUI;
    private static VisualTheme _DefaultVisualTheme;
    private static ColorScheme _DefaultColorScheme;
    private static VisualTheme _VisualTheme;
    private static ColorScheme _ColorScheme;
    private static bool _UseSystemFonts;
    private static bool _UseThemeColors;
    private static bool _UseThemeStyles;
    /// <summary>
    /// Indexed by ColorScheme value, so the order of entries must match that enum.
    /// </summary>
    private static readonly Color[] _SchemeColors;

    /// <summary>
    /// The settings live under HKCU\Software\ObteTo\&lt;acronym&gt;, the key whose "Settings" and
    /// "Servers" subkeys the installer backs up and 042's server list reads. The scheme colours
    /// are indexed by ColorScheme; Automatic has none (Color.Empty), the others are the colours
    /// they are named after.
    /// </summary>
    static SettingsManager()
    {
      _Nodes = new SettingNodes();
      // Every lookup table uses OrdinalIgnoreCase, so "Theme" and "theme" name the same entry and
      // can't coexist as duplicates.
      _Items = new Dictionary<string, SettingItem>(StringComparer.OrdinalIgnoreCase);
      _QuickLists = new Dictionary<string, KeyValuePair<int, string>[]>(StringComparer.OrdinalIgnoreCase);
      _HelpInfos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      _ResetInfos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      _Cookies = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      _AppRootPath = "Software\\ObteTo\\" + AppInfo.Acronym;
      _SchemeColors = new Color[]
      {
        Color.Empty,
        Color.FromArgb(203, 65, 84),
        Color.DarkCyan,
        Color.DarkGreen,
        Color.DarkMagenta,
        Color.DarkRed,
        Color.DodgerBlue,
        Color.RoyalBlue,
      };
    }

    internal static bool Changed
    {
      get => _Changed;
      set => _Changed = value;
    }

    internal static string StateVersion => $"{GdmGlobals.ProductVersion}@{GdmGlobals.DpiScaleFactor.Width}x";

    internal static string SettingsKey => _SettingsKey;

    public static string StateInfoKey => _StateInfoKey;

    internal static SettingNodes Nodes => _Nodes;

    internal static Dictionary<string, SettingItem> Items => _Items;

    internal static Dictionary<string, KeyValuePair<int, string>[]> QuickLists => _QuickLists;

    internal static Dictionary<string, string> HelpInfos => _HelpInfos;

    internal static Dictionary<string, string> ResetInfos => _ResetInfos;

    internal static Dictionary<string, string> Cookies => _Cookies;

    internal static void SetCallback(DialogActionEventHandler callback) => _Callback = callback;

    internal static void RaiseAction(object sender, DialogActionEventArgs e)
    {
      // Copies the field to a local first, so a concurrent SetCallback(null) between the check and
      // the call can't cause a null invocation.
      DialogActionEventHandler callback = _Callback;
      if (callback == null)
        return;
      callback(sender, e);
    }

    public static string AppRootPath => _AppRootPath;

    public static string UserSettingsPath => _UserSettingsPath;

    public static DialogResult ShowOptions(IWin32Window owner = null) => SettingsManager.ShowOptions(Array.Empty<string>(), owner);

    public static DialogResult ShowOptions(string key, IWin32Window owner = null) => SettingsManager.ShowOptions(new string[1]
    {
      key
    }, owner);

    /// <summary>
    /// Any exception from building or showing the options form is swallowed, and the result stays
    /// Cancel. With no owner given, the active form owns the dialog, which may itself be null.
    /// </summary>
    public static DialogResult ShowOptions(string[] keys, IWin32Window owner = null)
    {
      WaitCursor.Show();
      SettingsManager.Initialize();
      SettingsManager._Callback = (DialogActionEventHandler) null;
      DialogResult dialogResult = DialogResult.Cancel;
      try
      {
        if (owner == null)
          owner = Form.ActiveForm;
        // The form is disposed as soon as ShowDialog returns, so results must be read through the
        // settings and not from the form.
        using (frmOptions frmOptions = new frmOptions(keys))
          dialogResult = frmOptions.ShowDialog(owner);
      }
      catch
      {
      }
      SettingsManager._Callback = (DialogActionEventHandler) null;
      return dialogResult;
    }

    public static DialogResult ShowImportExportWizard(IWin32Window owner = null) => SettingsManager.ShowImportExportWizard((DialogActionEventHandler) null, owner);

    /// <summary>
    /// Unlike ShowOptions, exceptions from the wizard propagate to the caller and the callback is
    /// handed to the form, not stored in _Callback.
    /// </summary>
    internal static DialogResult ShowImportExportWizard(
      DialogActionEventHandler callback,
      IWin32Window owner = null)
    {
      WaitCursor.Show();
      SettingsManager.Initialize();
      if (owner == null)
        owner = Form.ActiveForm;
      using (frmImpExpWiz frmImpExpWiz = new frmImpExpWiz(callback))
        return frmImpExpWiz.ShowDialog(owner);
    }

    public static DialogResult ShowResetStateInfo(IWin32Window owner = null)
    {
      if (owner == null)
        owner = Form.ActiveForm;
      // Asks for confirmation first; any answer other than Yes leaves the usage data untouched and
      // returns Cancel.
      if (TaskDialog.Show("Reset Usage Data", ResModule.LoadResString((short) 203), TaskDialogIcon.Shield, TaskDialogButton.Yes | TaskDialogButton.No, (string) null, owner) != TaskDialogButton.Yes)
        return DialogResult.Cancel;
      // The return value of ResetStateInfo is ignored, so the success message appears even if the
      // registry work failed.
      SettingsManager.ResetStateInfo();
      TaskDialog.Show("Reset Usage Data", ResModule.LoadResString((short) 204), TaskDialogIcon.ShieldSuccessGreenBar, TaskDialogButton.Ok, (string) null, owner);
      return DialogResult.OK;
    }

    public static void ShowThemePreview()
    {
      WaitCursor.Show();
      SettingsManager.Initialize();
      using (frmThemePreview frmThemePreview = new frmThemePreview())
        frmThemePreview.ShowDialog();
    }

    /// <summary>
    /// Null or empty keys are rejected before Initialize runs. Otherwise a key counts as present if
    /// it is a setting item or any node in the tree.
    /// </summary>
    public static bool ContainsKey(string key)
    {
      if (string.IsNullOrEmpty(key))
        return false;
      SettingsManager.Initialize();
      return SettingsManager._Items.ContainsKey(key) || SettingsManager._Nodes.FindChild(key) != null;
    }

    /// <summary>
    /// A null stored value (or null default) comes back as an empty string, never null.
    /// </summary>
    public static string GetValueAsString(string key, string defaultValue = "") => SettingsManager.GetValue(key, (object) defaultValue)?.ToString() ?? string.Empty;

    public static int GetValueAsInteger(string key, int defaultValue = 0)
    {
      object value = SettingsManager.GetValue(key, (object) defaultValue);
      // Returns an int as it is; any other type, including a string "42", is parsed, with 0 as the
      // fallback when parsing fails.
      return value is int ? (int) value : value.ParseInteger(0);
    }

    public static double GetValueAsDouble(string key, double defaultValue = 0.0)
    {
      object value = SettingsManager.GetValue(key, (object) defaultValue);
      return value is double ? (double) value : value.ParseDouble(0.0);
    }

    public static bool GetValueAsBoolean(string key, bool defaultValue = false)
    {
      object value = SettingsManager.GetValue(key, (object) defaultValue);
      return value is bool ? (bool) value : value.ParseBoolean(false);
    }

    public static DateTime GetValueAsDateTime(string key, DateTime defaultValue = default (DateTime))
    {
      object value = SettingsManager.GetValue(key, (object) defaultValue);
      return value is DateTime ? (DateTime) value : value.ParseDateTime(default (DateTime));
    }

    /// <summary>
    /// Unknown keys return defaultValue without creating an item; a known item's own GetValue
    /// decides what is returned.
    /// </summary>
    public static object GetValue(string key, object defaultValue = null)
    {
      SettingsManager.Initialize();
      return !SettingsManager._Items.ContainsKey(key) ? defaultValue : SettingsManager._Items[key].GetValue();
    }

    /// <summary>
    /// Unknown keys are silently ignored. _Changed is raised only when the item reports HasChanged
    /// after the assignment, so writing the same value again leaves the flag as it was.
    /// </summary>
    public static void SetValue(string key, object value)
    {
      SettingsManager.Initialize();
      if (!SettingsManager._Items.ContainsKey(key))
        return;
      SettingsManager._Items[key].SetValue(value);
      if (!SettingsManager._Items[key].HasChanged)
        return;
      SettingsManager._Changed = true;
    }

    public static string GetRegValueAsString(string section, string key, string defaultValue = "")
    {
      object regValue = SettingsManager.GetRegValue(section, key, (object) defaultValue);
      // Convert.ToString renders non-string registry data, such as a DWORD 5 becoming "5".
      return regValue != null ? Convert.ToString(regValue) : defaultValue;
    }

    public static int GetRegValueAsInteger(string section, string key, int min, int max, int defaultValue = 0)
    {
      // Out-of-range values fall back to defaultValue. For example, with min 1 and max 10 a stored
      // 25 yields defaultValue, while 10 is kept because both bounds are inclusive.
      int regValueAsInteger = SettingsManager.GetRegValueAsInteger(section, key, defaultValue);
      return regValueAsInteger >= min && regValueAsInteger <= max ? regValueAsInteger : defaultValue;
    }

    public static int GetRegValueAsInteger(string section, string key, int defaultValue = 0)
    {
      object regValue = SettingsManager.GetRegValue(section, key, (object) defaultValue);
      // REG_DWORD values come back as int and are returned directly; REG_SZ text such as "7" is
      // parsed, with defaultValue on failure.
      return regValue is int ? (int) regValue : regValue.ParseInteger(defaultValue);
    }

    public static double GetRegValueAsDouble(
      string section,
      string key,
      double min,
      double max,
      double defaultValue = 0.0)
    {
      double regValueAsDouble = SettingsManager.GetRegValueAsDouble(section, key, defaultValue);
      // Same inclusive range rule as the integer overload, applied after parsing.
      return regValueAsDouble >= min && regValueAsDouble <= max ? regValueAsDouble : defaultValue;
    }

    public static double GetRegValueAsDouble(
      string section,
      string key,
      double defaultValue = 0.0)
    {
      object regValue = SettingsManager.GetRegValue(section, key, (object) defaultValue);
      return regValue is double ? (double) regValue : regValue.ParseDouble(defaultValue);
    }

    public static bool GetRegValueAsBoolean(string section, string key, bool defaultValue = false)
    {
      object regValue = SettingsManager.GetRegValue(section, key, (object) defaultValue);
      return regValue is bool ? (bool) regValue : regValue.ParseBoolean(defaultValue);
    }

    public static DateTime GetRegValueAsDateTime(
      string section,
      string key,
      DateTime defaultValue = default (DateTime),
      string cultureName = null)
    {
      object regValue = SettingsManager.GetRegValue(section, key, (object) defaultValue);
      // Text values are parsed with the given culture name, so a date stored under one culture can
      // be read back with that same culture.
      return regValue is DateTime ? (DateTime) regValue : regValue.ParseDateTime(cultureName, defaultValue);
    }

    /// <summary>
    /// Opens HKCU\AppRootPath plus the section read-only. A missing key, a missing value or any
    /// exception yields defaultValue. Binary values are turned into a string through
    /// WinGlobals.ByteArrayToString, so callers never receive a byte array.
    /// </summary>
    public static object GetRegValue(string section, string key, object defaultValue = null)
    {
      try
      {
        using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(SettingsManager.AppRootPath + SettingsManager.AddSlash(section), RegistryKeyPermissionCheck.ReadSubTree))
        {
          if (registryKey != null)
          {
            object value = registryKey.GetValue(key);
            if (value != null)
              return value is byte[] bytes ? (object) WinGlobals.ByteArrayToString(bytes) : value;
          }
        }
      }
      catch
      {
        return defaultValue;
      }
      return defaultValue;
    }

    /// <summary>
    /// Checks only that the section key exists, not that it holds any values.
    /// </summary>
    public static bool ContainsRegSection(string section) => Registry.CurrentUser.ContainsKey(SettingsManager.AppRootPath + SettingsManager.AddSlash(section));

    public static bool ContainsRegKey(string section, string key)
    {
      try
      {
        using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(SettingsManager.AppRootPath + SettingsManager.AddSlash(section), RegistryKeyPermissionCheck.ReadSubTree))
        {
          // An absent section counts as not containing the value; exceptions also give false.
          return registryKey != null && registryKey.ContainsValue(key);
        }
      }
      catch
      {
      }
      return false;
    }

    /// <summary>
    /// CreateSubKey opens the section or creates it, so writes to a new section succeed. With
    /// binary set, the value goes through WinGlobals.StringToByteArray and is stored as REG_BINARY,
    /// which GetRegValue later turns back into a string. Any failure is swallowed, so callers can't
    /// tell whether the write happened.
    /// </summary>
    public static void SetRegValue(string section, string key, object value, bool binary = false)
    {
      try
      {
        using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(SettingsManager.AppRootPath + SettingsManager.AddSlash(section), RegistryKeyPermissionCheck.ReadWriteSubTree))
        {
          if (binary)
            registryKey.SetValue(key, (object) WinGlobals.StringToByteArray(value), RegistryValueKind.Binary);
          else
            registryKey.SetValue(key, value);
        }
      }
      catch
      {
      }
    }

    public static bool ResetStateInfo()
    {
      try
      {
        // The false argument makes a missing subtree a no-op and not an exception, so a first-run
        // reset still succeeds.
        Registry.CurrentUser.DeleteSubKeyTree(SettingsManager.AppRootPath + SettingsManager.AddSlash(SettingsManager._StateInfoKey), false);
        // Recreates the emptied key and stamps its default (unnamed) value with StateVersion,
        // marking which version and DPI scale the fresh state belongs to.
        Registry.CurrentUser.CreateSubKey(SettingsManager.AppRootPath + SettingsManager.AddSlash(SettingsManager._StateInfoKey)).SetValue((string) null, (object) SettingsManager.StateVersion);
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// A missing cookie reads as an empty string, not null.
    /// </summary>
    public static object GetCookie(string key) => SettingsManager._Cookies.ContainsKey(key) ? (object) SettingsManager._Cookies[key] : (object) string.Empty;

    public static void SetCookie(string key, object value)
    {
      // A null key is stored under the empty string and a null value as an empty string; the value
      // is kept only as its ToString text.
      SettingsManager._Cookies[key ?? string.Empty] = value?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// Rewrites value in place only when silent validation fails, using the item's default or else
    /// its minimum. For example, a Number item with Min 1, Max 10 and DefaultValue "5" turns "15"
    /// into "5". Types not listed keep whatever was passed.
    /// </summary>
    internal static void Validate(SettingItem item, ref string value)
    {
      switch (item.Type)
      {
        case SettingItemType.Number:
          if (SettingsManager.IsValid(item, (object) value, true))
            break;
          value = item.DefaultValue != null ? item.DefaultValue.ParseInteger().ToString() : item.Min.ParseInteger().ToString();
          break;
        case SettingItemType.EnumFlag:
          if (SettingsManager.IsValid(item, (object) value, true))
            break;
          // EnumFlag falls back in three steps: the default, then Min, then the first quick list
          // entry's key. The last step needs a quick list under the item's own key.
          value = item.DefaultValue != null ? item.DefaultValue.ParseInteger().ToString() : (!string.IsNullOrWhiteSpace(item.Min) ? item.Min.ParseInteger() : SettingsManager.QuickLists[item.Key].First<KeyValuePair<int, string>>().Key).ToString();
          break;
        case SettingItemType.Double:
        case SettingItemType.Spinner:
        case SettingItemType.Slider:
          if (SettingsManager.IsValid(item, (object) value, true))
            break;
          // Doubles and dates are written with CoreGlobals.DefaultCulture, so the stored text does
          // not depend on the user's locale.
          value = item.DefaultValue != null ? item.DefaultValue.ParseDouble().ToString(CoreGlobals.DefaultCulture) : item.Min.ParseDouble().ToString(CoreGlobals.DefaultCulture);
          break;
        case SettingItemType.DatePicker:
          if (SettingsManager.IsValid(item, (object) value, true))
            break;
          value = item.DefaultValue != null ? item.DefaultValue.ParseDateTime().ToString(CoreGlobals.DefaultCulture) : item.Min.ParseDateTime().ToString(CoreGlobals.DefaultCulture);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Returns true for any type without a rule, and for any numeric or date item unless both Min
    /// and Max are non-blank. When silent is false, a failed range check also shows a message built
    /// from resource 150 with the bounds.
    /// </summary>
    internal static bool IsValid(SettingItem item, object value, bool silent = false)
    {
      switch (item.Type)
      {
        case SettingItemType.Number:
          if (!string.IsNullOrWhiteSpace(item.Min) && !string.IsNullOrWhiteSpace(item.Max))
          {
            int min = item.Min.ParseInteger();
            int max = item.Max.ParseInteger();
            // Text that can't be parsed counts as 0, so "abc" passes only when 0 lies within the
            // inclusive range.
            if (!((double) value.ParseInteger(0)).IsBetween((double) min, (double) max))
            {
              if (!silent)
                TaskDialog.Show(ResModule.LoadResString((short) 150, (object) min, (object) max));
              return false;
            }
            break;
          }
          break;
        case SettingItemType.EnumFlag:
          if (!string.IsNullOrWhiteSpace(item.Min) && !string.IsNullOrWhiteSpace(item.Max))
          {
            int min = item.Min.ParseInteger();
            int max = item.Max.ParseInteger();
            if (!((double) value.ParseInteger(0)).IsBetween((double) min, (double) max))
            {
              if (!silent)
                TaskDialog.Show(ResModule.LoadResString((short) 150, (object) min, (object) max));
              return false;
            }
            break;
          }
          // Without a range, an EnumFlag value must match one of the quick list keys. That check
          // returns its result directly and never shows a message.
          if (SettingsManager.QuickLists.ContainsKey(item.Key))
          {
            int cv = value.ParseInteger(0);
            return Enumerable.Any<KeyValuePair<int, string>>((IEnumerable<KeyValuePair<int, string>>) SettingsManager.QuickLists[item.Key], (Func<KeyValuePair<int, string>, bool>) (kv => kv.Key == cv));
          }
          break;
        case SettingItemType.Double:
        case SettingItemType.Spinner:
        case SettingItemType.Slider:
          if (!string.IsNullOrWhiteSpace(item.Min) && !string.IsNullOrWhiteSpace(item.Max))
          {
            double min = item.Min.ParseDouble();
            double max = item.Max.ParseDouble();
            if (!value.ParseDouble(0.0).IsBetween(min, max))
            {
              if (!silent)
                TaskDialog.Show(ResModule.LoadResString((short) 150, (object) min, (object) max));
              return false;
            }
            break;
          }
          break;
        case SettingItemType.DatePicker:
          if (!string.IsNullOrWhiteSpace(item.Min) && !string.IsNullOrWhiteSpace(item.Max))
          {
            DateTime minDate = item.Min.ParseDateTime();
            DateTime maxDate = item.Max.ParseDateTime();
            DateTime date = value.ParseDateTime(default (DateTime));
            // The range is enforced only when neither bound reports IsMinOrMax. Otherwise any date
            // passes.
            if (!minDate.IsMinOrMax() && !maxDate.IsMinOrMax() && !date.IsBetween(minDate, maxDate))
            {
              if (!silent)
                TaskDialog.Show(ResModule.LoadResString((short) 150, (object) minDate, (object) maxDate));
              return false;
            }
            break;
          }
          break;
      }
      return true;
    }

    /// <summary>
    /// Clears existing entries first; each ItemData takes the label as text and the integer key as
    /// data.
    /// </summary>
    internal static void PopulateTo(ComboBox comboBox, string key)
    {
      comboBox.Items.Clear();
      comboBox.Populate(SettingsManager.GetQuickList(key), (Func<KeyValuePair<int, string>, ItemData>) (kv => new ItemData((object) kv.Value, (object) kv.Key)));
    }

    internal static void PopulateTo(ListBox listBox, string key)
    {
      listBox.Items.Clear();
      listBox.Populate(SettingsManager.GetQuickList(key), (Func<KeyValuePair<int, string>, ItemData>) (kv => new ItemData((object) kv.Value, (object) kv.Key)));
    }

    internal static void PopulateTo(PropertyGridItem propertyGridItem, string key)
    {
      // Constraints map label to integer key, so the grid shows labels while the underlying value
      // stays numeric.
      propertyGridItem.Constraints.Clear();
      foreach (KeyValuePair<int, string> keyValuePair in SettingsManager.GetQuickList(key))
        propertyGridItem.Constraints.Add(keyValuePair.Value, (object) keyValuePair.Key);
    }

    /// <summary>
    /// Looks up the key directly, then under the Url of the item with that key, and finally returns
    /// an empty array, so callers can always iterate.
    /// </summary>
    private static IEnumerable<KeyValuePair<int, string>> GetQuickList(string key)
    {
      if (SettingsManager._QuickLists.ContainsKey(key))
        return (IEnumerable<KeyValuePair<int, string>>) SettingsManager._QuickLists[key];
      return SettingsManager._Items.ContainsKey(key) && SettingsManager._QuickLists.ContainsKey(SettingsManager._Items[key].Url) ? (IEnumerable<KeyValuePair<int, string>>) SettingsManager._QuickLists[SettingsManager._Items[key].Url] : (IEnumerable<KeyValuePair<int, string>>) new KeyValuePair<int, string>[0];
    }

    internal static bool HasActions => SettingsManager._Actions != null && SettingsManager._Actions.Count > 0;

    internal static Dictionary<Type, Action<Control>> Actions => SettingsManager._Actions;

    /// <summary>
    /// The first action registered for a type wins; later calls for the same type are ignored
    /// rather than replacing it.
    /// </summary>
    public static void AddAction(Type type, Action<Control> action)
    {
      if (SettingsManager._Actions == null)
        SettingsManager._Actions = new Dictionary<Type, Action<Control>>();
      if (SettingsManager._Actions.ContainsKey(type))
        return;
      SettingsManager._Actions.Add(type, action);
    }

    public static void RemoveAction(Type type) => SettingsManager._Actions?.Remove(type);

    public static bool ToggleVisibility(string key, bool state) => SettingsManager.ToggleVisibility(new string[1]
    {
      key
    }, state);

    /// <summary>
    /// Each key is a pattern matched through Strings.Like against every node and item key. Matches
    /// get Visible set and Hidden cleared, or the reverse, so the two flags never end up set
    /// together. Returns false when nothing matched or the tree is empty.
    /// </summary>
    public static bool ToggleVisibility(string[] keys, bool state)
    {
      if (keys == null || keys.Length == 0 || SettingsManager._Nodes.Count == 0)
        return false;
      bool matched = false;
      // Flattens the node tree once up front, so every key pattern is tested against the same
      // list.
      SettingNode[] nodes = SettingsManager._Nodes.GetNodes().ToArray<SettingNode>();
      foreach (string key in keys)
      {
        foreach (SettingNode settingNode in ((IEnumerable<SettingNode>) nodes).Where<SettingNode>((Func<SettingNode, bool>) (node => Strings.Like(node.Key, key))))
        {
          settingNode.Options = state ? (settingNode.Options | SettingNodeOption.Visible) & ~SettingNodeOption.Hidden : (settingNode.Options | SettingNodeOption.Hidden) & ~SettingNodeOption.Visible;
          matched = true;
        }
        foreach (SettingItem settingItem in ((IEnumerable<KeyValuePair<string, SettingItem>>) SettingsManager._Items).Where<KeyValuePair<string, SettingItem>>((Func<KeyValuePair<string, SettingItem>, bool>) (kv => Strings.Like(kv.Key, key))).Select<KeyValuePair<string, SettingItem>, SettingItem>((Func<KeyValuePair<string, SettingItem>, SettingItem>) (kv => kv.Value)))
        {
          settingItem.Options = state ? (settingItem.Options | SettingItemOption.Visible) & ~SettingItemOption.Hidden : (settingItem.Options | SettingItemOption.Hidden) & ~SettingItemOption.Visible;
          matched = true;
        }
      }
      return matched;
    }

    /// <summary>
    /// The XML's document element is turned into setting items by BuildSettings and loaded with the
    /// Attaching kind. Parse or load errors are logged and give false.
    /// </summary>
    public static bool Attach(string xml)
    {
      SettingsManager.Initialize();
      try
      {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(xml);
        SettingsManager.LoadSettings((IEnumerable<SettingItem>) SettingsManager.BuildSettings(xmlDocument.DocumentElement), LoadSettingKind.Attaching);
        return true;
      }
      catch (Exception ex)
      {
        Logger.Add(ex, "SettingsManager_Attach");
        return false;
      }
    }

    /// <summary>
    /// The argument is first tried as XML; if it does not parse, it is treated as a single key. The
    /// result is true whenever no exception escaped, even if nothing matched, so callers can't use
    /// it to learn whether anything was removed.
    /// </summary>
    public static bool Detach(string keyOrXml)
    {
      try
      {
        bool detached = false;
        XmlNode documentElement = (XmlNode) null;
        try
        {
          XmlDocument xmlDocument = new XmlDocument();
          xmlDocument.LoadXml(keyOrXml);
          documentElement = xmlDocument.DocumentElement;
        }
        catch
        {
        }
        if (documentElement != null)
        {
          // Collects every settingitem element at any depth under the settingnodes and settings
          // sections, each resolved to a key through GetNodeKey.
          foreach (XmlNode xmlNode in documentElement.SelectNodes("settingnodes/descendant::settingitem"))
          {
            if (SettingsManager.DetachItem(SettingsManager.GetNodeKey(xmlNode)))
              detached = true;
          }
          foreach (XmlNode xmlNode in documentElement.SelectNodes("settings/descendant::settingitem"))
          {
            if (SettingsManager.DetachItem(SettingsManager.GetNodeKey(xmlNode)))
              detached = true;
          }
        }
        else
        {
          // A plain key may name a node, an item or both; both are tried, and each success counts.
          if (SettingsManager.DetachNode(keyOrXml))
            detached = true;
          if (SettingsManager.DetachItem(keyOrXml))
            detached = true;
        }
        // Lookup tables are pruned only after something was actually removed.
        if (detached)
          SettingsManager.CleanupLists();
        return true;
      }
      catch (Exception ex)
      {
        Logger.Add(ex, "SettingsManager_Detach");
      }
      return false;
    }

    /// <summary>
    /// Removes the node's items from the flat index before unhooking the node, so GetValue stops
    /// finding them.
    /// </summary>
    private static bool DetachNode(string key)
    {
      SettingNode node = SettingsManager._Nodes.FindChild(key);
      if (node == null)
        return false;
      Logger.Add($"Detaching {node.Key}:{node.Text} Settings...");
      foreach (SettingItem settingItem in node.GetItems())
        SettingsManager._Items.Remove(settingItem.Key);
      SettingsManager.DetachNode(node);
      return true;
    }

    /// <summary>
    /// Takes the node out of its parent, or out of the root collection when it has no parent node.
    /// A parent left with no nodes or items is then removed as well.
    /// </summary>
    private static void DetachNode(SettingNode node)
    {
      if (node.Parent is SettingNode parent1)
      {
        parent1.Nodes.Remove(node);
        if (parent1.HasNodes || parent1.HasItems)
          return;
        node = parent1;
        for (SettingNode parent2 = node.Parent as SettingNode; parent2 != null && !parent2.HasItems && !parent2.HasNodes; parent2 = node.Parent as SettingNode)
        {
          parent2.Nodes.Remove(node);
          node = parent2;
        }
        if (node == null || node.HasItems || node.HasNodes)
          return;
        SettingsManager._Nodes.Remove(node);
      }
      else
        SettingsManager._Nodes.Remove(node);
    }

    /// <summary>
    /// Resolves the key through the flat index first and the node tree second. Only child item keys
    /// are removed from _Items here; the item itself is unlinked from its parent by the overload
    /// below.
    /// </summary>
    private static bool DetachItem(string key)
    {
      SettingItem settingItem = SettingsManager._Items.ContainsKey(key) ? SettingsManager._Items[key] : SettingsManager._Nodes.FindItem(key);
      if (settingItem == null)
        return false;
      if (settingItem.HasItems)
        SettingsManager._Items.RemoveRange<string, SettingItem>(settingItem.Items.GetItems().Select<SettingItem, string>((Func<SettingItem, string>) (p => p.Key)));
      SettingsManager.DetachItem(settingItem);
      return true;
    }

    /// <summary>
    /// Removes the item from its parent item and climbs while parents are left empty. Once the
    /// climb reaches an item owned by a node, it removes that item from the node and detaches the
    /// node if the node has no items left.
    /// </summary>
    private static void DetachItem(SettingItem item)
    {
      if (item.Parent is SettingItem parent1)
      {
        parent1.Items.Remove(item);
        if (parent1.HasItems)
          return;
        item = parent1;
        for (SettingItem parent2 = item.Parent as SettingItem; parent2 != null && !parent2.HasItems; parent2 = item.Parent as SettingItem)
        {
          parent2.Items.Remove(item);
          item = parent2;
        }
      }
      if (!(item?.Parent is SettingNode parent3))
        return;
      parent3.Items.Remove(item);
      if (parent3.HasItems)
        return;
      SettingsManager.DetachNode(parent3);
    }

    /// <summary>
    /// Drops quick list, help and reset entries whose keys no longer belong to any setting. Keys
    /// are copied to arrays first because a dictionary can't be changed while it is being
    /// enumerated.
    /// </summary>
    private static void CleanupLists()
    {
      HashSet<string> allKeys = SettingsManager.GetAllKeys();
      foreach (string str in SettingsManager._QuickLists.Keys.ToArray<string>())
      {
        if (!allKeys.Contains(str))
          SettingsManager._QuickLists.Remove(str);
      }
      foreach (string str in SettingsManager._HelpInfos.Keys.ToArray<string>())
      {
        if (!allKeys.Contains(str))
          SettingsManager._HelpInfos.Remove(str);
      }
      foreach (string str in SettingsManager._ResetInfos.Keys.ToArray<string>())
      {
        if (!allKeys.Contains(str))
          SettingsManager._ResetInfos.Remove(str);
      }
    }

    /// <summary>
    /// Reloads every item currently in the flat index with the given kind.
    /// </summary>
    internal static bool LoadSettings(LoadSettingKind kind) => SettingsManager.LoadSettings((IEnumerable<SettingItem>) SettingsManager._Items.Values, kind);
  }
}
