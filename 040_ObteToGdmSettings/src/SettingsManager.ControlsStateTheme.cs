/*
 * Saves and restores the state of WinForms controls in the registry, and applies theme settings to
 * several third-party and custom controls. Each state value goes under StateInfoKey, with
 * GetKeyHash of a key as the value name. Single-control overloads store one Checked flag.
 * Collection overloads turn matching child controls into an XML fragment of elements found by
 * control name, and read it back by walking the same control tree. The params overloads pick a
 * type-specific overload for each control by its runtime type. The internal properties expose
 * theme fields that the ApplyTheme overloads read, along with stored values, to style controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Controls;
using Microsoft.Win32;
using Ixbetia;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using Ixbetia.WinAPI;
using static ObteTo.Gdm.Core.CoreGlobals;
using static ObteTo.Gdm.GdmGlobals;
using System.Xml;
using ObteTo.Gdm.Base;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxQuaroNix;
using AxXtremePropertyGrid;
using AxXtremeReportControl;
using AxXtremeTaskPanel;
using XtremeCommandBars;
using XtremeDockingPane;
using QuaroNix;
using XtremePropertyGrid;
using XtremeReportControl;
using XtremeTaskPanel;

#nullable enable

namespace ObteTo.Gdm.Settings
{
  /// <summary>
  /// A class implementing functionality to manage shared settings
  /// </summary>
  public static partial class SettingsManager
  {
    #region - Methods -

    /// <summary>
    /// Saves the state of the current date-time picker control to the system registry.
    /// </summary>
    /// <param name="key"> registry key </param>
    /// <param name="control"> current date-time picker control </param>
    public static void SaveState(string key, DateTimePicker control)
    {
      // Nothing is written when SmartDialogs is off or the key is null or empty. Because
      // GetKeyHash(key) is the value name, each distinct key gets its own value under
      // StateInfoKey.
      if (!GlobalSettings.SmartDialogs || string.IsNullOrEmpty(key))
        return;

      // Any failure is logged and swallowed, so a registry error never reaches the calling dialog.
      try
      {
        // Only the picker's Checked flag is stored here, not its date Value.
        SetRegValue(StateInfoKey, GetKeyHash(key), control.Checked, false);
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_SaveState(datetimepicker)");
      }
    }

    /// <summary>
    /// Retrieves the state of the current date-time picker control from the system registry.
    /// </summary>
    /// <param name="key"> registry key </param>
    /// <param name="control"> current date-time picker control </param>
    public static void RestoreState(string key, DateTimePicker control)
    {
      if (!GlobalSettings.SmartDialogs || string.IsNullOrEmpty(key))
        return;

      try
      {
        // If GetRegValue yields null, Convert.ToBoolean returns false, so the picker is unchecked
        // rather than left as it was. A stored string that is not a boolean throws
        // FormatException, which is logged.
        control.Checked = Convert.ToBoolean(GetRegValue(StateInfoKey, GetKeyHash(key), null));
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_RestoreState(datetimepicker)");
      }
    }

    /// <summary>
    /// Saves the state of the specified check box control to the system registry.
    /// </summary>
    /// <param name="control">CheckBox control. </param>
    public static void SaveState(CheckBox control)
    {
      // The key comes from the control itself. If GetStateKey yields null or empty, the keyed
      // overload returns without writing.
      SaveState(control.GetStateKey(), control);
    }

    /// <summary>
    /// Loads the state of the specified check box control from the system registry.
    /// </summary>
    /// <param name="control">CheckBox control. </param>
    public static void RestoreState(CheckBox control)
    {
      // Uses the same control-derived key as the matching SaveState, so both calls address the
      // same registry value.
      RestoreState(control.GetStateKey(), control);
    }

    /// <summary>
    /// Saves the state of the specified check box control to the system registry.
    /// </summary>
    /// <param name="key"> registry key </param>
    /// <param name="control">CheckBox control. </param>
    public static void SaveState(string key, CheckBox control)
    {
      // Same guard and storage scheme as the date-time picker overload: one boolean per hashed
      // key.
      if (!GlobalSettings.SmartDialogs || string.IsNullOrEmpty(key))
        return;

      try
      {
        SetRegValue(StateInfoKey, GetKeyHash(key), control.Checked, false);
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_SaveState(checkbox)");
      }
    }

    /// <summary>
    /// Loads the state of the specified check box control from the system registry.
    /// </summary>
    /// <param name="key"> registry key </param>
    /// <param name="control">CheckBox control. </param>
    public static void RestoreState(string key, CheckBox control)
    {
      if (!GlobalSettings.SmartDialogs || string.IsNullOrEmpty(key))
        return;

      try
      {
        // A missing value converts to false, which unchecks the box.
        control.Checked = Convert.ToBoolean(GetRegValue(StateInfoKey, GetKeyHash(key), null));
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_RestoreState(checkbox)");
      }
    }

    /// <summary>
    /// Saves the state of the specified RadioButton control to the system registry.
    /// </summary>
    /// <param name="control">RadioButton control. </param>
    public static void SaveState(RadioButton control)
    {
      // The key is derived from the radio button, as for check boxes.
      SaveState(control.GetStateKey(), control);
    }

    /// <summary>
    /// Loads the state of the specified RadioButton control from the system registry.
    /// </summary>
    /// <param name="control">RadioButton control. </param>
    public static void RestoreState(RadioButton control)
    {
      RestoreState(control.GetStateKey(), control);
    }

    /// <summary>
    /// Saves the state of the specified RadioButton control to the system registry.
    /// </summary>
    /// <param name="key"> registry key </param>
    /// <param name="control">RadioButton control. </param>
    public static void SaveState(string key, RadioButton control)
    {
      if (!GlobalSettings.SmartDialogs || string.IsNullOrEmpty(key))
        return;

      try
      {
        // Each radio button keeps its own flag, so a group needs one call per button.
        SetRegValue(StateInfoKey, GetKeyHash(key), control.Checked, false);
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_SaveState(radio)");
      }
    }

    /// <summary>
    /// Loads the state of the specified RadioButton control from the system registry.
    /// </summary>
    /// <param name="key"> registry key </param>
    /// <param name="control">RadioButton control. </param>
    public static void RestoreState(string key, RadioButton control)
    {
      if (!GlobalSettings.SmartDialogs || string.IsNullOrEmpty(key))
        return;

      try
      {
        // Setting Checked to true on a RadioButton with AutoCheck enabled unchecks its siblings in
        // the same container. Restoring false does not check any other button.
        control.Checked = Convert.ToBoolean(GetRegValue(StateInfoKey, GetKeyHash(key), null));
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_RestoreState(radio)");
      }
    }

    /// <summary>
    /// Saves the state of the specified control collection to the system registry.
    /// </summary>
    /// <param name="key"> registry key name</param>
    /// <param name="controls">Control collection. </param>
    /// <param name="types">StateControl types to save. </param>
    /// <param name="nested">Nested controls flag. </param>
    public static void SaveState(string key, Control.ControlCollection controls, StateControlKind types, bool nested = false)
    {
      // SmartDialogs is not checked here because the walker checks SmartDialogs or SmartLists per
      // control type.
      if (string.IsNullOrEmpty(key))
        return;

      try
      {
        // The document only serves as a node factory. The "controls" element is never appended to
        // it, and only its InnerXml is stored, so the saved string is a run of sibling elements
        // with no root.
        var xmlDoc = new XmlDocument();
        xmlDoc.LoadXml("<StateInfo/>");
        var xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "controls", string.Empty);

        // Fills the detached "controls" element with one child per matching control, recursing
        // into containers when nested is true.
        EnumSaveStateControls(xmlNode, controls, types, nested);

        // If no control matches, the inner XML is an empty string, and writing it replaces any
        // state saved earlier under this key.
        SetRegValue(StateInfoKey, GetKeyHash(key), xmlNode.InnerXml, true);
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_SaveState(controlcollection)");
      }
    }

    /// <summary>
    /// Loads the state of the specified control collection from the system registry.
    /// </summary>
    /// <param name="key"> registry key name</param>
    /// <param name="controls">Control collection. </param>
    /// <param name="types">StateControl types to save. </param>
    /// <param name="nested">Nested controls flag. </param>
    public static void RestoreState(string key, Control.ControlCollection controls, StateControlKind types, bool nested = false)
    {
      if (string.IsNullOrEmpty(key))
        return;

      try
      {
        var xmlDoc = new XmlDocument();
        xmlDoc.LoadXml("<StateInfo/>");
        var xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "controls", string.Empty);

        // Assigning InnerXml parses the stored fragment as children of "controls". A null value
        // becomes an empty string, so no children exist and every lookup below misses, leaving
        // controls untouched. Malformed XML throws XmlException, which is logged, and nothing is
        // restored.
        xmlNode.InnerXml = Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key), null));

        // The restore walk must get the same types and nested values as the save, or elements are
        // not found where the walker looks for them.
        EnumRestoreStateControls(xmlNode, controls, types, nested);
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_RestoreState(controlcollection)");
      }
    }

    /// <summary>
    /// Control names are the lookup keys on both the save and restore sides. A nested exception is
    /// caught inside its own recursive call, so the parent level keeps adding siblings.
    /// </summary>
    private static void EnumSaveStateControls(XmlNode xmlNode, System.Collections.IEnumerable controls, StateControlKind types, bool nested)
    {
      try
      {
        // The flag is local to one recursion level. Only the first checked radio button in each
        // container is recorded. For example, with A, B and C where B is checked, A is skipped
        // because it is unchecked, B is written, and C fails this branch because of the flag.
        var hasRadioButtons = false;
        // Unnamed controls are skipped along with all their children, because there is no name to
        // key them by.
        foreach (var ctl in controls.Cast<Control>().Where(ctl => !string.IsNullOrWhiteSpace(ctl.Name)))
        {
          // Each branch needs both the global Smart flag and the requested kind. A control that
          // fails its branch falls through to the later ones, and at the end only the container
          // branch can still catch it.
          if (GlobalSettings.SmartDialogs && types.HasFlag(StateControlKind.CheckBoxes) && ctl is CheckBox checkBox)
          {
            xmlNode.AddXmlNode(checkBox.Name).SetAttributeValue("checked", checkBox.Checked);
          }
          else if (GlobalSettings.SmartDialogs && types.HasFlag(StateControlKind.RadioButtons) && !hasRadioButtons && ctl is RadioButton radioButton)
          {
            if (radioButton.Checked)
            {
              xmlNode.AddXmlNode(radioButton.Name).SetAttributeValue("checked", true);
              hasRadioButtons = true;
            }
          }
          else if (GlobalSettings.SmartLists && types.HasFlag(StateControlKind.ComboBoxes) && ctl is ComboBox comboBox)
          {
            // With a selected item, the item text and its index are stored. With no selection,
            // only the free text is stored and there is no selindex attribute, which restore reads
            // as -1.
            if (comboBox.SelectedItem != null)
              xmlNode.AddXmlNode(comboBox.Name, comboBox.SelectedItem.ToString()).SetAttributeValue("selindex", comboBox.SelectedIndex);
            else
              xmlNode.AddXmlNode(comboBox.Name, comboBox.Text);
          }
          else if (GlobalSettings.SmartLists && types.HasFlag(StateControlKind.ListBoxes) && ctl is ListBox listBox)
          {
            // A list box with no selection writes nothing, so a later restore leaves its selection
            // alone.
            if (listBox.SelectedItem != null)
              xmlNode.AddXmlNode(listBox.Name, listBox.SelectedItem.ToString()).SetAttributeValue("selindex", listBox.SelectedIndex);
          }
          else if (GlobalSettings.SmartDialogs && types.HasFlag(StateControlKind.DateTimePickers) && ctl is DateTimePicker dateTimePicker)
          {
            // The date is formatted with CoreGlobals.DefaultCulture rather than the current
            // culture, and Checked goes in an attribute beside it.
            xmlNode.AddXmlNode(dateTimePicker.Name, dateTimePicker.Value.ToString(CoreGlobals.DefaultCulture)).SetAttributeValue("checked", dateTimePicker.Checked);
          }
          else if (GlobalSettings.SmartDialogs && types.HasFlag(StateControlKind.TextBoxes) && ctl is TextBox textBox)
          {
            // Text boxes store their full Text as the element's inner text.
            xmlNode.AddXmlNode(textBox.Name, textBox.Text);
          }
          else if (ctl.Controls.Count > 0 & nested)
          {
            EnumSaveStateControls(xmlNode.AddXmlNode(ctl.Name), ctl.Controls, types, nested);
          }
        }
      }
      catch (Exception exception)
      {
        // Elements added before the exception stay in the node, so the caller still stores a
        // partial fragment.
        Logger.Add(exception, "SettingsManager_EnumSaveStateControls(controlcollection)");
      }
    }

    /// <summary>
    /// Mirrors EnumSaveStateControls branch for branch. Restore applies every stored radio element,
    /// with no first-checked limit.
    /// </summary>
    private static void EnumRestoreStateControls(XmlNode xmlNode, System.Collections.IEnumerable controls, StateControlKind types, bool nested)
    {
      try
      {
        foreach (var ctl in controls.Cast<Control>().Where(ctl => !string.IsNullOrWhiteSpace(ctl.Name)))
        {
          if (GlobalSettings.SmartDialogs && types.HasFlag(StateControlKind.CheckBoxes) && ctl is CheckBox checkBox)
          {
            // SelectSingleNode treats the control name as an XPath relative to the current node,
            // so it finds the direct child element of that name.
            var childNode = xmlNode.SelectSingleNode(checkBox.Name);
            if (childNode is not null)
              checkBox.Checked = childNode.GetAttributeValue("checked", false);
          }
          else if (GlobalSettings.SmartDialogs && types.HasFlag(StateControlKind.RadioButtons) && ctl is RadioButton radioButton)
          {
            // Save writes only the checked button, so only that button usually has an element
            // here. The other buttons find no node and keep their state until AutoCheck clears
            // them.
            var childNode = xmlNode.SelectSingleNode(radioButton.Name);
            if (childNode is not null)
              radioButton.Checked = childNode.GetAttributeValue("checked", false);
          }
          else if (GlobalSettings.SmartLists && types.HasFlag(StateControlKind.ComboBoxes) && ctl is ComboBox comboBox)
          {
            var childNode = xmlNode.SelectSingleNode(comboBox.Name);
            if (childNode is not null)
            {
              // Matching by text comes first, and the stored index is only a fallback. Example:
              // "Beta" was saved with selindex 2 but has since been removed from the list.
              // FindStringExact returns -1, index becomes 2, and it is applied only if Items.Count
              // is greater than 2.
              var index = comboBox.FindStringExact(childNode.InnerText);
              if (index == -1) index = childNode.GetAttributeValueAsInteger("selindex", -1);
              // An index that is at or beyond the item count is ignored and leaves the current
              // selection unchanged; a stored index of -1, or none (saved with no selection), clears
              // the selection.
              if (index < comboBox.Items.Count)
                comboBox.SelectedIndex = index;

              // For editable combos the stored text is applied after the selection, so text the
              // user typed that matches no item is kept. A DropDownList only accepts text coming
              // from its items.
              if (comboBox.DropDownStyle != ComboBoxStyle.DropDownList)
                comboBox.Text = childNode.InnerText;
            }
          }
          else if (GlobalSettings.SmartLists && types.HasFlag(StateControlKind.ListBoxes) && ctl is ListBox listBox)
          {
            var childNode = xmlNode.SelectSingleNode(listBox.Name);
            if (childNode is not null)
            {
              // The fallback here is 0, not -1 as for combos. A stored element with no selindex
              // and unmatched text selects the first item. With an empty list, 0 < 0 fails and
              // nothing changes.
              var index = listBox.FindStringExact(childNode.InnerText);
              if (index == -1) index = childNode.GetAttributeValueAsInteger("selindex", 0);
              if (index < listBox.Items.Count)
                listBox.SelectedIndex = index;
            }
          }
          else if (GlobalSettings.SmartDialogs && types.HasFlag(StateControlKind.DateTimePickers) && ctl is DateTimePicker dateTimePicker)
          {
            var childNode = xmlNode.SelectSingleNode(dateTimePicker.Name);
            if (childNode is not null)
            {
              // The value is applied before Checked. Missing or unreadable text falls back to
              // default(DateTime) through GetValue's default argument.
              dateTimePicker.SetValue(childNode.GetValue(default(DateTime)));
              dateTimePicker.Checked = childNode.GetAttributeValue("checked", false);
            }
          }
          else if (GlobalSettings.SmartDialogs && types.HasFlag(StateControlKind.TextBoxes) && ctl is TextBox textBox)
          {
            var childNode = xmlNode.SelectSingleNode(textBox.Name);
            if (childNode is not null)
              textBox.Text = childNode.InnerText;
          }
          else if (ctl.Controls.Count > 0 & nested)
          {
            // The container's element is found by name, and the walk recurses only if it exists.
            // Passing true equals nested here, since this branch needs nested.
            var childNode = xmlNode.SelectSingleNode(ctl.Name);
            if (childNode is not null)
              EnumRestoreStateControls(childNode, ctl.Controls, types, true);
          }
        }
      }
      catch (Exception exception)
      {
        // Controls handled before the failure keep their restored state, and the rest are left as
        // they were.
        Logger.Add(exception, "SettingsManager_EnumRestoreStateControls(controlcollection)");
      }
    }

    public static void SaveState(params Control[] controls)
    {
      // The cast to string? makes null bind to arg instead of being taken as a single Control
      // element of the params array.
      SaveState((string?) null, controls);
    }

    /// <summary>
    /// The first matching type test wins, so the order matters for any class deriving from more
    /// than one listed type. Controls of unlisted types are skipped without notice. Each call
    /// passes arg to GetStateKey, so the same arg must be used on restore.
    /// </summary>
    public static void SaveState(string? arg, params Control[] controls)
    {
      foreach (var c in controls)
      {
        if (c is AxCommandBars)
          SaveState(c.GetStateKey(arg), (AxCommandBars) c);
        else if (c is AxDockingPane)
          SaveState(c.GetStateKey(arg), (AxDockingPane) c);
        else if (c is AxReportControl)
          SaveState(c.GetStateKey(arg), (AxReportControl) c);
        else if (c is DataGridView)
          SaveState(c.GetStateKey(arg), (DataGridView) c);
        else if (c is ListView)
          SaveState(c.GetStateKey(arg), (ListView) c);
        else if (c is Form)
          SaveState(c.GetStateKey(arg), (Form) c);
        else if (c is ComboBox)
          SaveState(c.GetStateKey(arg), (ComboBox) c);
        else if (c is ListBox)
          SaveState(c.GetStateKey(arg), (ListBox) c);
        else if (c is TextBox)
          SaveState(c.GetStateKey(arg), (TextBox) c);
        else if (c is DateTimePicker)
          SaveState(c.GetStateKey(arg), (DateTimePicker) c);
        else if (c is CheckBox)
          SaveState(c.GetStateKey(arg), (CheckBox) c);
        else if (c is RadioButton)
          SaveState(c.GetStateKey(arg), (RadioButton) c);
        else if (c is TableLayoutPanel)
          SaveState(c.GetStateKey(arg), (TableLayoutPanel) c);
      }
    }

    public static void RestoreState(params Control[] controls)
    {
      RestoreState((string?) null, controls);
    }

    /// <summary>
    /// Must use the same arg and the same type order as SaveState so each control reads the key it
    /// was saved under.
    /// </summary>
    public static void RestoreState(string? arg, params Control[] controls)
    {
      foreach (var c in controls)
      {
        if (c is AxCommandBars)
          RestoreState(c.GetStateKey(arg), (AxCommandBars) c);
        else if (c is AxDockingPane)
          RestoreState(c.GetStateKey(arg), (AxDockingPane) c);
        else if (c is AxReportControl)
          RestoreState(c.GetStateKey(arg), (AxReportControl) c);
        else if (c is DataGridView)
          RestoreState(c.GetStateKey(arg), (DataGridView) c);
        else if (c is ListView)
          RestoreState(c.GetStateKey(arg), (ListView) c);
        else if (c is Form)
          RestoreState(c.GetStateKey(arg), (Form) c);
        else if (c is ComboBox)
          RestoreState(c.GetStateKey(arg), (ComboBox) c);
        else if (c is ListBox)
          RestoreState(c.GetStateKey(arg), (ListBox) c);
        else if (c is TextBox)
          RestoreState(c.GetStateKey(arg), (TextBox) c);
        else if (c is DateTimePicker)
          RestoreState(c.GetStateKey(arg), (DateTimePicker) c);
        else if (c is CheckBox)
          RestoreState(c.GetStateKey(arg), (CheckBox) c);
        else if (c is RadioButton)
          RestoreState(c.GetStateKey(arg), (RadioButton) c);
        else if (c is TableLayoutPanel)
          RestoreState(c.GetStateKey(arg), (TableLayoutPanel) c);
      }
    }


    /// <summary>
    /// Performs automatic synchronization of shared settings.
    /// </summary>
    public static void EnableSynchronization()
    {
      // Repeat calls return at once, so at most one SyncSink is created for the process.
      if (_SyncSink is not null) return;
      _SyncSink = new SyncSink();
      // The sink's key is logged in lowercase through Strings.LCase.
      Logger.Add($"Initializing settings synchronization for '{Strings.LCase(_SyncSink.Key)}'...");
    }
    #endregion

    #region - Internal -

    internal static bool RibbonUI
    {
      get => _RibbonUI;
    }

    internal static VisualTheme VisualTheme
    {
      get => _VisualTheme;
    }

    internal static VisualTheme DefaultVisualTheme
    {
      get => _DefaultVisualTheme;
    }

    internal static ColorScheme ColorScheme
    {
      get => _ColorScheme;
    }

    internal static ColorScheme DefaultColorScheme
    {
      get => _DefaultColorScheme;
    }

    /// <summary>
    /// Indexes _SchemeColors by the enum's integer value, so the array needs an entry at every
    /// ColorScheme value in use. Otherwise IndexOutOfRangeException is thrown.
    /// </summary>
    internal static Color SchemeColor
    {
      get => _SchemeColors[(int) _ColorScheme];
    }

    internal static Color DefaultSchemeColor
    {
      get => _SchemeColors[(int) _DefaultColorScheme];
    }

    /// <summary>
    /// Returns the field's own array, not a copy, so writing an element changes SchemeColor for
    /// every reader.
    /// </summary>
    internal static Color[] SchemeColors
    {
      get => _SchemeColors;
    }

    internal static bool UseThemeColors
    {
      get => _UseThemeColors;
    }

    internal static bool UseThemeStyles
    {
      get => _UseThemeStyles;
    }

    internal static bool UseSystemFonts
    {
      get => _UseSystemFonts;
    }

    [CLSCompliant(false)]
    public static void ApplyTheme(AxFlowGraph? control)
    {
      // A null control is ignored, and later failures inside the COM paint manager are logged and
      // swallowed.
      if (control is null) return;

      try
      {
        control.PaintManager.ConnectorType = (FlowGraphConnectorType) 5;
        // ColorTranslator.ToWin32 gives a COLORREF int, which is converted to uint for the COM
        // color property.
        control.PaintManager.ConnectionColor = Convert.ToUInt32(ColorTranslator.ToWin32(Color.Tomato));
        control.PaintManager.ShowConnectionPointsAlways = true;
        // SetDpiX scales 10 for the current horizontal DPI, and the cast to int truncates any
        // fraction.
        control.PaintManager.EllipseSize = (int) SetDpiX(10);
        control.PaintManager.Font = SystemFonts.MessageBoxFont.ToOleFont();
        // The caption font is made bold after it is assigned, by casting the property back to
        // stdole.Font.
        control.PaintManager.CaptionFont = SystemFonts.MessageBoxFont.ToOleFont();
        ((stdole.Font) control.PaintManager.CaptionFont).Bold = true;
        control.PaintManager.ShowGrid = false;
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_ApplyTheme(flowgraph)");
      }
    }

    public static void ApplyTheme(CaptionBar control)
    {
      // The font is set for every theme, before the color switch.
      if (control is null) return;

      ((Control) control).Font = SystemFonts.MessageBoxFont;

      // Only some branches set ForeColor. Silver, Scenic, Blue and the default branch keep
      // whatever foreground was set before, so switching from Black to Silver keeps the gray text.
      switch (_VisualTheme)
      {
        case VisualTheme.Scenic:
        case VisualTheme.Blue:

          control.StartColor = Color.FromArgb(227, 239, 255);
          control.TopBorderColor = Color.FromArgb(178, 192, 217);
          control.EndColor = Color.FromArgb(178, 192, 217);
          control.BottomBorderColor = Color.FromArgb(158, 181, 207);
          break;

        case VisualTheme.Silver:

          control.StartColor = Color.FromArgb(206, 212, 219);
          control.TopBorderColor = Color.FromArgb(206, 212, 219);
          control.EndColor = Color.FromArgb(206, 212, 219);
          control.BottomBorderColor = Color.FromArgb(206, 212, 219);
          break;

        case VisualTheme.LightGray:

          control.StartColor = Color.FromArgb(124, 124, 124);
          control.TopBorderColor = Color.FromArgb(124, 124, 124);
          control.EndColor = Color.FromArgb(124, 124, 124);
          control.BottomBorderColor = Color.FromArgb(124, 124, 124);
          ((Control) control).ForeColor = Color.WhiteSmoke;
          break;

        case VisualTheme.Black:

          control.StartColor = Color.FromArgb(68, 68, 68);
          control.TopBorderColor = Color.FromArgb(83, 83, 83);
          control.EndColor = Color.FromArgb(68, 68, 68);
          control.BottomBorderColor = Color.FromArgb(68, 68, 68);
          ((Control) control).ForeColor = Color.FromArgb(180, 180, 180);
          break;

        case VisualTheme.DarkGray:

          control.StartColor = Color.FromArgb(112, 112, 112);
          control.TopBorderColor = Color.FromArgb(112, 112, 112);
          control.EndColor = Color.FromArgb(112, 112, 112);
          control.BottomBorderColor = Color.FromArgb(112, 112, 112);
          ((Control) control).ForeColor = Color.FromArgb(38, 38, 38);
          break;

        case VisualTheme.Colorful:

          control.StartColor = Color.FromArgb(241, 241, 241);
          control.TopBorderColor = Color.FromArgb(241, 241, 241);
          control.EndColor = Color.FromArgb(241, 241, 241);
          control.BottomBorderColor = Color.FromArgb(241, 241, 241);
          ((Control) control).ForeColor = _SchemeColors[(int) _ColorScheme];
          break;

        case VisualTheme.White:

          control.StartColor = Color.FromArgb(255, 255, 255);
          control.TopBorderColor = Color.FromArgb(212, 212, 212);
          control.EndColor = Color.FromArgb(255, 255, 255);
          control.BottomBorderColor = Color.FromArgb(212, 212, 212);
          ((Control) control).ForeColor = _SchemeColors[(int) _ColorScheme];
          break;

        case VisualTheme.Standard:

          control.StartColor = Color.FromArgb(74, 94, 128);
          control.TopBorderColor = Color.FromArgb(74, 94, 128);
          control.EndColor = Color.FromArgb(74, 94, 128);
          control.BottomBorderColor = Color.FromArgb(74, 94, 128);
          ((Control) control).ForeColor = Color.WhiteSmoke;
          break;

        default:
          // Themes with no case of their own take system colors: button face for the end and
          // bottom border, button highlight for the start and top border.
          control.EndColor = ColorTranslator.FromWin32(WinDeclarations.GetSysColor(15)); // COLOR_BTNFACE
          control.BottomBorderColor = control.EndColor;
          control.StartColor = ColorTranslator.FromWin32(WinDeclarations.GetSysColor(20)); // COLOR_BTNHIGHLIGHT
          control.TopBorderColor = control.StartColor;
          break;
      }

      // Redraw runs once after all properties are set, for every theme.
      control.Redraw();
    }

    public static void ApplyTheme(BandList control)
    {
      if (control is null) return;

      // Unlike the other ApplyTheme overloads, this one has no try/catch, so a failure here
      // reaches the caller. A missing color value defaults to 0, which FromWin32 turns into black.
      control.AutoFill = GetValueAsBoolean("RangeScaleAutoFill", false);
      control.SpecialColor = ColorTranslator.FromWin32(GetValueAsInteger("RangeScaleSpecialColor", 0));
      control.HighlightColor = ColorTranslator.FromWin32(GetValueAsInteger("RangeScaleHighlightColor", 0));
      control.SelectedColor = ColorTranslator.FromWin32(GetValueAsInteger("RangeScaleSelectedColor", 0));
    }

    [CLSCompliant(false)]
    public static void ApplyTheme(AxTaskPanel? control)
    {
      // ThemeControlKind.None takes the general branch, which reads the behaviour and tracking
      // styles from settings.
      ApplyTheme(control, ThemeControlKind.None);
    }

    [CLSCompliant(false)]
    public static void ApplyTheme(AxTaskPanel? control, ThemeControlKind kind)
    {
      if (control is null) return;

      try
      {
        // In task-manager mode, animation, behaviour, layout and hot-tracking are fixed, and only
        // the visual theme comes from settings.
        if (kind == ThemeControlKind.TaskManager)
        {
          control.VisualTheme = (XTPTaskPanelVisualTheme) GetValueAsInteger("TaskManagerTheme", 0);
          control.Animation = XTPTaskPanelAnimation.xtpTaskPanelAnimationNo;
          control.Behaviour = XTPTaskPanelBehaviour.xtpTaskPanelBehaviourExplorer;
          control.ItemLayout = XTPTaskPanelItemLayout.xtpTaskItemLayoutImagesWithText;
          control.HotTrackStyle = XTPTaskPanelHotTrackStyle.xtpTaskPanelHighlightDefault;
          control.SelectItemOnFocus = false;
        }
        else
        {
          control.VisualTheme = (XTPTaskPanelVisualTheme) GetValueAsInteger("TaskPanelTheme", 0);
          control.Behaviour = (XTPTaskPanelBehaviour) GetValueAsInteger("TaskManagerBehaviorStyle", 0);
          control.HotTrackStyle = (XTPTaskPanelHotTrackStyle) GetValueAsInteger("TaskManagerTrackingStyle", 0);
        }

        // Markup and the border style from settings are applied in both modes.
        control.EnableMarkup = true;
        control.BorderStyle = (XTPTaskPanelBorderStyle) GetValueAsInteger("TaskPanelBorderStyle", 0);
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_ApplyTheme(taskpanel)");
      }
    }
    
    [CLSCompliant(false)]
    public static void ApplyTheme(AxPropertyGrid? control)
    {
      if (control is null) return;

      try
      {
        // Stored integers are cast straight to the XTP enums, with 0 as the default when no
        // setting is found.
        control.VisualTheme = (XTPPropertyGridVisualTheme) GetValueAsInteger("PropertyGridTheme", 0);
        control.ToolBarVisible = GetValueAsBoolean("PropertyGridShowToolbar", false);
        control.HighlightChangedItems = GetValueAsBoolean("PropertyGridTrackChanges", false);
        ((Control) control).Font = SystemFonts.MessageBoxFont;
        control.EnableMarkup = true;

        // When theme colors are in use, the grid keeps the theme's own highlight colors. This
        // return is inside the try, so nothing else is skipped.
        if (GlobalSettings.UseThemeColors) return;

        control.PaintManager.HighlightForeColor = Convert.ToUInt32(ColorTranslator.ToWin32(GlobalSettings.HighlightForeColor));
        control.PaintManager.HighlightBackColor = Convert.ToUInt32(ColorTranslator.ToWin32(GlobalSettings.HighlightBackColor));
        // Category text uses a very light tint of WindowText from ControlPaint.LightLight,
        // converted to the uint COLORREF the grid expects.
        control.PaintManager.ViewCategoryForeColor = Convert.ToUInt32(ColorTranslator.ToWin32(ControlPaint.LightLight(SystemColors.WindowText)));
      }
      catch (Exception exception)
      {
        Logger.Add(exception, "SettingsManager_ApplyTheme(propertygrid)");
      }
    }
    #endregion
  }
}
