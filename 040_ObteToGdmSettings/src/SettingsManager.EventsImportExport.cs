/*
 * Provides the settings manager's static events, settings export and import, and saving and
 * restoring of column layouts. Each event keeps its own lazily created handler list, and its
 * parameterless raise method first tries built-in handling (help and reset text tables, built-in
 * option pages, the help viewer) and asks subscribers only when that fails. Export merges the
 * current settings into an XML file. Import reads settings back either from such a file or from
 * the legacy registry store, applying valid values through SetValue and calling Save once at the
 * end. The state methods store column layouts for list views, grids and report controls as
 * compressed JSON under hashed registry value names.
 */
using AxXtremeReportControl;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Microsoft.Win32;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ObteTo.Gdm.Settings {
    public static partial class SettingsManager {
        #region DEventHandler - OnHelpTextReq

        /// <summary>
        /// The handler list is created on the first subscription; unsubscribing before any
        /// subscription does nothing.
        /// </summary>
        public static event OnSettingPageEventHandler OnHelpTextReq {
            add {
                (e_OnHelpTextReqLst ??= new()).Add(value);
            }

            remove {
                e_OnHelpTextReqLst?.Remove(value);
            }
        }

        /// <summary>
        /// Subscribers run in subscription order and share one args object, so a handler sees any
        /// Text or Page set by earlier ones.
        /// </summary>
        internal static void RaiseOnHelpTextReq(object sender, SettingEventArgs e) {
            e_OnHelpTextReqLst?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Help text from the _HelpInfos table takes precedence. Only keys without an entry are
        /// passed to subscribers, which are expected to fill e.Text.
        /// </summary>
        internal static void RaiseOnHelpTextReq(SettingEventArgs e) {
            if (_HelpInfos.ContainsKey(e.Key)) {
                e.Text = _HelpInfos[e.Key];
            } else {
                RaiseOnHelpTextReq(null, e);
            }
            // Once any text has been supplied, the lookup is finished.
            if (!string.IsNullOrEmpty(e.Text)) {
                return;
            }
            if (_HelpInfos.ContainsKey(e.Key)) {
                e.Text = _HelpInfos[e.Key];
            }
        }

        #endregion

        #region DEventHandler - OnHelpReq

        public static event OnSettingPageEventHandler OnHelpReq {
            add {
                (e_OnHelpReqLst ??= new()).Add(value);
            }

            remove {
                e_OnHelpReqLst?.Remove(value);
            }
        }

        /// <summary>
        /// Sends the request to each subscriber in turn with the given sender.
        /// </summary>
        internal static void RaiseOnHelpReq(object sender, SettingEventArgs e) {
            e_OnHelpReqLst?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// HelpId values that IsBetween accepts for 1 to 32767 open the built-in help topic. Any
        /// other value, for example 0, passes the request to subscribers instead.
        /// </summary>
        internal static void RaiseOnHelpReq(SettingEventArgs e) {
            if (e.HelpId.IsBetween(1, 32767)) {
                HelpManager.ShowHelp(e.HelpId);
            } else {
                RaiseOnHelpReq(null, e);
            }
        }

        #endregion

        #region DEventHandler - OnResetTextReq

        public static event OnSettingPageEventHandler OnResetTextReq {
            add {
                (e_OnResetTextReq ??= new()).Add(value);
            }

            remove {
                e_OnResetTextReq?.Remove(value);
            }
        }

        internal static void RaiseOnResetTextReq(object sender, SettingEventArgs e) {
            e_OnResetTextReq?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Follows the same order as the help-text lookup. A _ResetInfos entry takes precedence,
        /// and subscribers are asked only for keys without one.
        /// </summary>
        internal static void RaiseOnResetTextReq(SettingEventArgs e) {
            if (_ResetInfos.ContainsKey(e.Key)) {
                e.Text = _ResetInfos[e.Key];
            } else {
                RaiseOnResetTextReq(null, e);
            }
            if (!string.IsNullOrEmpty(e.Text)) {
                return;
            }
            if (_ResetInfos.ContainsKey(e.Key)) {
                e.Text = _ResetInfos[e.Key];
            }
        }

        #endregion

        #region DEventHandler - OnValueReq

        public static event OnSettingPageEventHandler OnValueReq {
            add {
                (e_OnValueReq ??= new()).Add(value);
            }

            remove {
                e_OnValueReq?.Remove(value);
            }
        }

        internal static void RaiseOnValueReq(object sender, SettingEventArgs e) {
            e_OnValueReq?.ForEach(e, h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// No built-in value source exists, so this only forwards the request to subscribers with a
        /// null sender.
        /// </summary>
        internal static void RaiseOnValueReq(SettingEventArgs e) {
            _ = e.Key;
            RaiseOnValueReq(null, e);
        }

        /// <summary>
        /// True only when at least one handler is subscribed. Callers can use it to skip building a
        /// value request nobody would answer.
        /// </summary>
        internal static bool HasOnValueReq => e_OnValueReq is not null && e_OnValueReq.Count > 0;

        #endregion

        #region DEventHandler - OnPageReq

        public static event OnSettingPageEventHandler OnPageReq {
            add {
                (e_OnPageReq ??= new()).Add(value);
            }

            remove {
                e_OnPageReq?.Remove(value);
            }
        }

        internal static void RaiseOnPageReq(object sender, SettingEventArgs e) {
            e_OnPageReq?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Keys that the Like patterns match by their last segment get a built-in page. For
        /// example, "Settings.Formatting" matches "*.Formatting" and gets OPFormatting. Any other
        /// key is passed to subscribers, who set e.Page.
        /// </summary>
        internal static void RaiseOnPageReq(SettingEventArgs e) {
            if (e.Key.Like("*.Formatting", true)) {
                e.Page = new OPFormatting();
            } else if (e.Key.Like("*.FileLocations", true)) {
                e.Page = new OPFileLocations();
            } else if (e.Key.Like("*.ErrorReporting", true)) {
                e.Page = new OPErrorReporting();
            } else {
                RaiseOnPageReq(null, e);
            }
        }

        #endregion

        #region DEventHandler - OnPageAction

        public static event OnOptionPageEventHandler OnPageAction {
            add {
                (e_OnPageAction ??= new()).Add(value);
            }

            remove {
                e_OnPageAction?.Remove(value);
            }
        }

        internal static void RaiseOnPageAction(object sender, OptionPageEventArgs e) {
            e_OnPageAction?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// The five built-in page keys are consumed here without reaching subscribers, so e.Handled
        /// stays as the caller created it. Every other key is forwarded. Both import paths rely on
        /// this when they count a handled page action as success.
        /// </summary>
        internal static void RaiseOnPageAction(OptionPageEventArgs e) {
            switch (e.Key) {
                case "Settings.Environment":
                case "Settings.Formatting":
                case "Settings.FileLocations":
                case "Settings.ErrorReporting":
                case "Settings.Alerts":
                    break;

                default:
                    RaiseOnPageAction(null, e);
                    break;
            }
        }

        #endregion

        #region DEventHandler - OnPageClose

        public static event OnSettingPageEventHandler OnPageClose {
            add {
                (e_OnPageClose ??= new()).Add(value);
            }

            remove {
                e_OnPageClose?.Remove(value);
            }
        }

        internal static void RaiseOnPageClose(object sender, SettingEventArgs e) {
            e_OnPageClose?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Forwards to subscribers with a null sender; closing a page has no built-in handling.
        /// </summary>
        internal static void RaiseOnPageClose(SettingEventArgs e) {
            _ = e.Key;
            RaiseOnPageClose(null, e);
        }

        #endregion

        #region DEventHandler - OnReset

        public static event OnSettingPageEventHandler OnReset {
            add {
                (e_OnReset ??= new()).Add(value);
            }

            remove {
                e_OnReset?.Remove(value);
            }
        }

        internal static void RaiseOnReset(object sender, SettingEventArgs e) {
            e_OnReset?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Forwards to subscribers with a null sender; resetting has no built-in handling.
        /// </summary>
        internal static void RaiseOnReset(SettingEventArgs e) {
            _ = e.Key;
            RaiseOnReset(null, e);
        }

        #endregion

        #region DEventHandler - OnChange

        public static event OnSettingPageEventHandler OnChange {
            add {
                (e_OnChange ??= new()).Add(value);
            }

            remove {
                e_OnChange?.Remove(value);
            }
        }

        internal static void RaiseOnChange(object sender, SettingEventArgs e) {
            e_OnChange?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Convenience overload that wraps a bare key in new SettingEventArgs.
        /// </summary>
        internal static void RaiseOnChange(string key) {
            RaiseOnChange(null, new SettingEventArgs(key));
        }

        internal static void RaiseOnChange(SettingEventArgs e) {
            RaiseOnChange(null, e);
        }

        #endregion

        #region DEventHandler - OnChanging

        public static event OnSettingPageEventHandler OnChanging {
            add {
                (e_OnChanging ??= new()).Add(value);
            }

            remove {
                e_OnChanging?.Remove(value);
            }
        }

        internal static void RaiseOnChanging(object sender, SettingEventArgs e) {
            e_OnChanging?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Forwards to subscribers with a null sender.
        /// </summary>
        internal static void RaiseOnChanging(SettingEventArgs e) {
            RaiseOnChanging(null, e);
        }

        #endregion

        #region DEventHandler - OnClose

        public static event EventHandler OnClose {
            add {
                (e_OnClose ??= new()).Add(value);
            }

            remove {
                e_OnClose?.Remove(value);
            }
        }

        internal static void RaiseOnClose(object sender, EventArgs e) {
            e_OnClose?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Raises the close event with a null sender and EventArgs.Empty.
        /// </summary>
        internal static void RaiseOnClose() {
            RaiseOnClose(null, EventArgs.Empty);
        }

        #endregion

        #region Internal interface

        /// <summary>
        /// Writes the selected settings into an XML file and returns true when the file was saved.
        /// A null or empty keys array selects every node. Otherwise node keys are matched
        /// case-insensitively, and every eligible item of a selected node is included. With silent
        /// False, both the success and the error dialogs appear. With True, neither appears. Any
        /// other value shows only the error dialog.
        /// </summary>
        internal static bool Export(string filename, string[] keys = null, TriState silent = TriState.False) {
            // An existing file is merged rather than replaced. Elements for other keys are kept
            // and matching ones are updated. A file whose XML is unreadable or whose root is not
            // "Settings" is replaced by a fresh document.
            XmlDocument doc = File.Exists(filename) ? OpenXmlDoc(File.ReadAllText(filename)) : OpenXmlDoc(null);
            XmlNode root = doc.DocumentElement;
            // Stamps the document with the application identity and the settings key, overwriting
            // any values from an earlier export.
            root.SetAttributeValue("Title", AppInfo.Title);
            root.SetAttributeValue("Acronym", AppInfo.Acronym);
            root.SetAttributeValue("Version", AppInfo.Version);
            root.SetAttributeValue("Key", _SettingsKey);
            HashSet<string> hs = new(keys ?? Array.Empty<string>(), StringComparer.OrdinalIgnoreCase);
            foreach (SettingNode node in _Nodes.GetNodes().Where(node => hs.Count == 0 || hs.Contains(node.Key))) {
                _ExportSetting(node);
                if (!node.HasItems)
                    continue;
                // Items of type None and virtual items are left out, so they are never written to
                // the file.
                foreach (SettingItem item in node.Items.GetItems().Where(item => item.Type != SettingItemType.None && !item.Options.HasFlag(SettingItemOption.Virtual)))
                    _ExportSetting(item);
            }

            // Nodes store their options as SettingNodeOption names. Items store their type as an
            // int, their options by name and their default under "Value"; _ExportSetting
            // overwrites "Value" with the current value right afterwards. The label is the
            // setting's title (Text); a node holds no value of its own here, so it gets none.
            XmlNode _CreateSetting(SettingBase sb) {
                XmlNode node = root.OwnerDocument.CreateElement("Setting");
                if (sb is SettingNode sn) {
                    node.SetAttributeValue("Key", sb.Key);
                    node.SetAttributeValue("Label", sb.Text);
                    node.SetAttributeValue("Options", sn.Options.ToString());
                } else {
                    node.SetAttributeValue("Key", sb.Key);
                    node.SetAttributeValue("Label", sb.Text);
                    node.SetAttributeValue("Type", (int)((SettingItem)sb).Type);
                    node.SetAttributeValue("Options", ((SettingItem)sb).Options.ToString());
                    node.SetAttributeValue("Value", ((SettingItem)sb).DefaultValue);
                }

                root.AppendChild(node);
                return node;
            }
            void _ExportSetting(SettingBase sb) {
                // Looks up an existing element by key first, so exporting twice to the same file
                // updates elements instead of adding duplicates.
                XmlNode node = root.SelectSingleNode($"Setting[@Key='{sb.Key}']");
                node ??= _CreateSetting(sb);
                Debug.Assert(node != null);
                // Items write their current value in its stored text form (list, multi-list and
                // set values are already kept as text), which ImportFromFile reads back. The
                // settings here keep one value each, so no per-scope "Scope" attribute is written.
                if (sb is SettingItem si)
                    node.SetAttributeValue("Value", si.Value);
            }

            // Save errors are caught, shown unless silent is True, and logged, and the method then
            // returns false.
            try {
                doc.Save(filename);
                if (silent == TriState.False)
                    TaskDialog.Show("Export Settings", ResModule.LoadResString(207), TaskDialogIcon.Information);
                return true;
            } catch (Exception ex) {
                if (silent != TriState.True)
                    TaskDialog.Show("Export Settings", ResModule.LoadResString(232, ex), TaskDialogIcon.Error);
                Logger.Add(ex, $"{nameof(SettingsManager)}_{nameof(Export)}");
            }
            return false;
        }

        internal static bool Import(string source, string[] keys = null, TriState silent = TriState.False) {
            // An argument that is an existing file is read as an export file. Anything else is
            // treated as an application acronym for the legacy registry store. For example, "ABC"
            // reads from Software\ObteTo\ABC under the current user.
            return !File.Exists(source) ? ImportFromLegacy(source, keys, silent) : ImportFromFile(source, keys, silent);
        }

        private static bool ImportFromFile(string filename, string[] keys = null, TriState silent = TriState.False) {
            // If the file has vanished since Import checked it, an empty <Settings/> document
            // results, and the check below reports failure.
            XmlDocument doc = File.Exists(filename) ? OpenXmlDoc(File.ReadAllText(filename)) : OpenXmlDoc(null);
            XmlNode root = doc.DocumentElement;
            // A root without children, including a replaced unreadable file, means nothing can be
            // imported: the warning appears unless silent is True, and the method returns false.
            if (!root.HasChildNodes) {
                if (silent != TriState.True)
                    TaskDialog.Show("Import Settings", ResModule.LoadResString(235), TaskDialogIcon.Warning);
                return false;
            }

            bool success = false;
            bool restart = false;
            // The key filter works as in Export: empty means all nodes, otherwise keys match
            // case-insensitively.
            HashSet<string> hs = new(keys ?? Array.Empty<string>(), StringComparer.OrdinalIgnoreCase);
            foreach (SettingNode node in _Nodes.GetNodes().Where(node => hs.Count == 0 || hs.Contains(node.Key))) {
                // Automatic nodes get no page action, but their items are still imported below.
                if (!node.Options.HasFlag(SettingNodeOption.Automatic)) {
                    XmlNode n = root.SelectSingleNode($"Setting[@Key='{node.Key}']");
                    if (n is not null) {
                        // The page handler receives the element's Value attribute, with null as
                        // the default when it is absent, and an ExecuteStart action so it can
                        // restore its own data.
                        OptionPageEventArgs e = new(node.Key, DialogAction.ExecuteStart, n.GetAttributeValue("Value", null));
                        try {
                            RaiseOnPageAction(e);
                            // Handler exceptions are logged and do not stop the import. A handled
                            // action alone is enough to count the import as a success.
                            if (e.Handled)
                                success = true;
                        } catch (Exception ex) {
                            Logger.Add(ex, $"{nameof(SettingsManager)}_{nameof(ImportFromFile)}");
                        }
                    }
                }

                if (node.HasItems) {
                    foreach (SettingItem item in node.Items.GetItems().Where(item => item.Type != SettingItemType.None && !item.Options.HasFlag(SettingItemOption.Virtual))) {
                        XmlNode n = root.SelectSingleNode($"Setting[@Key='{item.Key}']");
                        if (n is not null) {
                            // Finding the element counts as success even when IsValid then rejects
                            // the value and the setting keeps its current value.
                            success = true;
                            object value = n.GetAttributeValue("Value", null);
                            if (item.IsValid(value, true)) {
                                SetValue(item.Key, value);
                                // Only a change that was actually applied to an item flagged
                                // NeedRestart adds the restart note to the final message.
                                if (item.HasChanged && item.Options.HasFlag(SettingItemOption.NeedRestart))
                                    restart = true;
                            }
                        }
                    }
                } //item
            } //node
            // Neither a handled page action nor any matching item element was found, so the import
            // reports failure without saving.
            if (!success) {
                if (silent != TriState.True)
                    TaskDialog.Show("Import Settings", ResModule.LoadResString(235), TaskDialogIcon.Warning);
                return false;
            }

            // Values were applied one by one through SetValue; Save is called once here, after all
            // of them.
            Save();
            if (silent == TriState.False)
                TaskDialog.Show("Import Settings", ResModule.LoadResString(236) + (restart ? "\r\n" + ResModule.LoadResString(205) : string.Empty), TaskDialogIcon.Information);
            return true;
        }

        /// <summary>
        /// Mirrors ImportFromFile, but the source is the current user's
        /// Software\ObteTo\&lt;acronym&gt; registry key instead of an XML file.
        /// </summary>
        private static bool ImportFromLegacy(string acronym, string[] keys = null, TriState silent = TriState.False) {
            string key = "Software\\ObteTo\\" + acronym;
            // A missing registry key fails in the same way as an empty file: a warning unless
            // silent is True, and a false result.
            if (!Registry.CurrentUser.ContainsKey(key)) {
                if (silent != TriState.True)
                    TaskDialog.Show("Import Settings", ResModule.LoadResString(235), TaskDialogIcon.Warning);
                return false;
            }

            bool success = false;
            bool restart = false;
            HashSet<string> hs = new(keys ?? Array.Empty<string>(), StringComparer.OrdinalIgnoreCase);
            using RegistryKey rk = Registry.CurrentUser.OpenSubKey(key, RegistryKeyPermissionCheck.ReadSubTree);
            foreach (SettingNode node in _Nodes.GetNodes().Where(node => hs.Count == 0 || hs.Contains(node.Key))) {
                if (!node.Options.HasFlag(SettingNodeOption.Automatic)) {
                    // The acronym is passed to page handlers so they can locate their own legacy
                    // data. No value is sent here, unlike the file path.
                    OptionPageEventArgs e = new(node.Key, DialogAction.ExecuteStart, null, acronym);
                    try {
                        RaiseOnPageAction(e);
                        if (e.Handled)
                            success = true;
                    } catch (Exception ex) {
                        Logger.Add(ex, $"{nameof(SettingsManager)}_{nameof(ImportFromLegacy)}");
                    }
                }

                if (node.HasItems) {
                    foreach (SettingItem item in node.Items.GetItems().Where(item => item.Type != SettingItemType.None && !item.Options.HasFlag(SettingItemOption.Virtual))) {
                        // The item's default is passed in, so a failed lookup leaves value at the
                        // default. Only a successful read marks success.
                        if (ImportSetting(item, item.DefaultValue, rk, out object value)) {
                            success = true;
                            if (item.IsValid(value, true)) {
                                SetValue(item.Key, value);
                                if (item.HasChanged && item.Options.HasFlag(SettingItemOption.NeedRestart))
                                    restart = true;
                            }
                        }
                    }
                } //item
            } //node
            if (!success) {
                if (silent != TriState.True)
                    TaskDialog.Show("Import Settings", ResModule.LoadResString(235), TaskDialogIcon.Warning);
                return false;
            }

            Save();
            if (silent == TriState.False)
                TaskDialog.Show("Import Settings", ResModule.LoadResString(236) + (restart ? "\r\n" + ResModule.LoadResString(205) : string.Empty), TaskDialogIcon.Information);
            return true;
        }

        /// <summary>
        /// Reads an item's value from the legacy store: under the item's key path, then its old key
        /// path, by its key or its old key. True with the value found; false with the default.
        /// </summary>
        private static bool ImportSetting(SettingItem item, object defaultValue, RegistryKey root, out object value) {
            // Example: when the key path and the old key path are equal ignoring case, only one
            // subkey is opened. Within it, the item's Key is tried before its OldKey, and the
            // first value that is not null is returned.
            value = defaultValue;
            foreach (string path in new[] { item.GetKeyPath(), item.GetOldKeyPath() }.Distinct(StringComparer.OrdinalIgnoreCase)) {
                using RegistryKey subKey = root.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                if (subKey == null)
                    continue;
                // Empty key names are skipped, so an item without an OldKey is looked up under its
                // Key only.
                foreach (string name in new[] { item.Key, item.OldKey }.Where(name => !string.IsNullOrEmpty(name))) {
                    object found = subKey.GetValue(name);
                    if (found != null) {
                        value = found;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Always returns a document whose root element is "Settings", whether or not the input is
        /// usable.
        /// </summary>
        private static XmlDocument OpenXmlDoc(string xml) {
            if (!string.IsNullOrEmpty(xml)) {
                try {
                    // Setting XmlResolver to null stops the parser from resolving external
                    // resources referenced by the text.
                    XmlDocument doc = new() { XmlResolver = null };
                    doc.LoadXml(xml);
                    // The root name is compared ordinally, so a root such as "settings" in a
                    // different case is rejected. The method then falls through to an empty
                    // document.
                    if (doc.DocumentElement is not null && string.CompareOrdinal(doc.DocumentElement.Name, "Settings") == 0)
                        return doc;
                } catch (Exception ex) {
                    // Parse errors are only logged; the caller receives the empty document instead
                    // of an exception.
                    Logger.Add(ex, $"{nameof(SettingsManager)}_{nameof(OpenXmlDoc)}");
                }
            }
            XmlDocument emptyDoc = new();
            emptyDoc.LoadXml("<Settings/>");
            return emptyDoc;

        }

        /// <summary>
        /// Derives the registry value name from the control via GetStateKey.
        /// </summary>
        public static void SaveState(ListView control) {
            SaveState(control.GetStateKey(), control);
        }

        /// <summary>
        /// Derives the registry value name from the control via GetStateKey.
        /// </summary>
        public static void RestoreState(ListView control) {
            RestoreState(control.GetStateKey(), control);
        }

        /// <summary>
        /// Has two modes. A header-less, single-select list under SmartLists stores the text of its
        /// one selected item. A list with headers under RememberView stores its column layout as
        /// compressed JSON. Any other combination stores nothing. The key is hashed by GetKeyHash
        /// before it is used as the registry value name.
        /// </summary>
        public static void SaveState(string key, ListView control) {
            if (string.IsNullOrEmpty(key))
                return;
            try {
                if (GlobalSettings.SmartLists && control.HeaderStyle == ColumnHeaderStyle.None && !control.MultiSelect) {
                    // Zero or several selected items leave the previously stored selection
                    // unchanged.
                    if (control.SelectedItems.Count == 1)
                        SetRegValue(StateInfoKey, GetKeyHash(key), control.SelectedItems[0].Text, false);
                } else if (GlobalSettings.RememberView && control.HeaderStyle != ColumnHeaderStyle.None) {
                    SetRegValue(StateInfoKey, GetKeyHash(key), CompressState(SaveStateInfo(control).ConvertToJson()), true);
                }
            } catch (Exception ex) {
                Logger.Add(ex, $"{nameof(SettingsManager)}_{nameof(SaveState)}(listview)");
            }
        }

        /// <summary>
        /// Uses the same mode test as SaveState, so state is read back in the form it was written.
        /// </summary>
        public static void RestoreState(string key, ListView control) {
            if (string.IsNullOrEmpty(key))
                return;
            try {
                if (GlobalSettings.SmartLists && control.HeaderStyle == ColumnHeaderStyle.None && !control.MultiSelect) {
                    // ListView.FindItemWithText matches the first item whose text begins with the
                    // stored text. If no item matches, nothing is selected.
                    ListViewItem item = control.FindItemWithText(Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key), null)));
                    if (item is null)
                        return;
                    item.Selected = true;
                    item.EnsureVisible();
                } else if (GlobalSettings.RememberView && control.HeaderStyle != ColumnHeaderStyle.None) {
                    // A list without columns has no layout to restore, so the registry is not
                    // read.
                    if (control.Columns.Count == 0)
                        return;
                    string compStrg = DecompressState(Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key), null)));
                    if (string.IsNullOrEmpty(compStrg))
                        return;
                    RestoreStateInfo(control, compStrg.ConvertFromJson<ListViewStateInfo>());
                }
            } catch (Exception ex) {
                Logger.Add(ex, $"{nameof(SettingsManager)}_{nameof(RestoreState)}(listview)");
            }
        }

        /// <summary>
        /// Records each column's name, display index and width in column collection order.
        /// </summary>
        private static ListViewStateInfo SaveStateInfo(ListView control) {
            ListViewStateInfo info = new();
            foreach (ColumnHeader column in control.Columns.Cast<ColumnHeader>()) {
                info.Columns.Add(new KeyValuePair<string, ListViewColumnStateInfo>(column.Name,
                    new ListViewColumnStateInfo() {
                        DisplayIndex = column.DisplayIndex, Width = column.Width
                    }));
            }
            return info;
        }

        /// <summary>
        /// Stored state is applied only when it describes exactly the current columns. For example,
        /// a list that has gained a column since saving, or whose columns were renamed, keeps its
        /// current layout.
        /// </summary>
        private static void RestoreStateInfo(ListView control, ListViewStateInfo info) {
            if (info.Columns.Count != control.Columns.Count) {
                return;
            }

            // Columns are compared by position, and names are compared ignoring case.
            for (int i = 0; i < info.Columns.Count; i++) {
                if (string.Compare(info.Columns[i].Key, control.Columns[i].Name, StringComparison.OrdinalIgnoreCase) != 0) {
                    return;
                }
            }

            // Snapshots the columns before any display index is changed, and pairs them with the
            // stored entries by position.
            List<ColumnHeader> list = new(control.Columns.Cast<ColumnHeader>());
            for (int i = 0; i < info.Columns.Count; i++) {
                ColumnHeader column = list[i];
                ListViewColumnStateInfo item = info.Columns[i].Value;
                column.DisplayIndex = item.DisplayIndex;
                column.Width = item.Width;
            }
        }

        public static void SaveState(DataGridView control) {
            SaveState(control.GetStateKey(), control);
        }

        public static void RestoreState(DataGridView control) {
            RestoreState(control.GetStateKey(), control);
        }

        /// <summary>
        /// Grids with fewer than two columns, and any grid when RememberView is off, are neither
        /// saved nor restored.
        /// </summary>
        public static void SaveState(string key, DataGridView control) {
            if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key) || control.ColumnCount < 2)
                return;
            try {
                SetRegValue(StateInfoKey, GetKeyHash(key), CompressState(SaveStateInfo(control).ConvertToJson()), true);
            } catch (Exception ex) {
                Logger.Add(ex, $"{nameof(SettingsManager)}_{nameof(SaveState)}(datadridview)");
            }
        }

        public static void RestoreState(string key, DataGridView control) {
            if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key) || control.ColumnCount < 2)
                return;
            try {
                if (control.Columns.Count == 0)
                    return;
                string compStrg = DecompressState(Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key), null)));
                if (string.IsNullOrEmpty(compStrg))
                    return;
                RestoreStateInfo(control, compStrg.ConvertFromJson<DataGridViewStateInfo>());
            } catch (Exception ex) {
                Logger.Add(ex, $"{nameof(SettingsManager)}_{nameof(RestoreState)}(datadridview)");
            }
        }

        /// <summary>
        /// Besides position and width, records visibility and the header's sort glyph, stored as
        /// the int value of its SortOrder.
        /// </summary>
        private static DataGridViewStateInfo SaveStateInfo(DataGridView control) {
            DataGridViewStateInfo info = new();
            foreach (DataGridViewColumn column in control.Columns.Cast<DataGridViewColumn>()) {
                info.Columns.Add(new KeyValuePair<string, DataGridViewColumnStateInfo>(column.Name,
                    new DataGridViewColumnStateInfo() {
                        DisplayIndex = column.DisplayIndex, Width = column.Width, Visible = column.Visible, SortOrder = (int)column.HeaderCell.SortGlyphDirection
                    }));
            }
            return info;
        }

        /// <summary>
        /// Applies the same all-or-nothing column match as the ListView overload before changing
        /// anything.
        /// </summary>
        private static void RestoreStateInfo(DataGridView control, DataGridViewStateInfo info) {
            if (info.Columns.Count != control.Columns.Count) {
                return;
            }

            for (int i = 0; i < info.Columns.Count; i++) {
                if (string.Compare(info.Columns[i].Key, control.Columns[i].Name, StringComparison.OrdinalIgnoreCase) != 0) {
                    return;
                }
            }

            List<DataGridViewColumn> list = new(control.Columns.Cast<DataGridViewColumn>());
            for (int i = 0; i < info.Columns.Count; i++) {
                DataGridViewColumn column = list[i];
                DataGridViewColumnStateInfo item = info.Columns[i].Value;
                // Frozen columns keep their current position and visibility, and only their width
                // and sort glyph can be restored.
                if (!column.Frozen) {
                    column.DisplayIndex = item.DisplayIndex;
                    column.Visible = item.Visible;
                }
                // Widths are restored only for columns whose AutoSizeMode is NotSet.
                if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.NotSet)
                    column.Width = item.Width;
                // Sort glyphs are restored only for sortable columns; the stored int is cast back
                // to SortOrder.
                if (column.SortMode != DataGridViewColumnSortMode.NotSortable)
                    column.HeaderCell.SortGlyphDirection = (SortOrder)item.SortOrder;
            }
        }

        [CLSCompliant(false)]
        public static void SaveState(AxReportControl control) {
            SaveState(control.GetStateKey(), control);
        }

        [CLSCompliant(false)]
        public static void RestoreState(AxReportControl control) {
            RestoreState(control.GetStateKey(), control);
        }

        /// <summary>
        /// Unlike the grid overload, no minimum column count applies when saving.
        /// </summary>
        [CLSCompliant(false)]
        public static void SaveState(string key, AxReportControl control) {
            if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key))
                return;
            try {
                SetRegValue(StateInfoKey, GetKeyHash(key), CompressState(SaveStateInfo(control).ConvertToJson()), true);
            } catch (Exception ex) {
                Logger.Add(ex, $"{nameof(SettingsManager)}_{nameof(SaveState)}(reportcontrol)");
            }
        }

        [CLSCompliant(false)]
        public static void RestoreState(string key, AxReportControl control) {
            if (!GlobalSettings.RememberView || string.IsNullOrEmpty(key))
                return;
            try {
                // A report control without columns is left alone, and the registry is not read.
                if (control.Columns.Count == 0)
                    return;
                string compStrg = DecompressState(Convert.ToString(GetRegValue(StateInfoKey, GetKeyHash(key), null)));
                if (string.IsNullOrEmpty(compStrg))
                    return;
                RestoreStateInfo(control, compStrg.ConvertFromJson<RptCtlStateInfo>());
            } catch (Exception ex) {
                Logger.Add(ex, $"{nameof(SettingsManager)}_{nameof(RestoreState)}(reportcontrol)");
            }
        }

        #endregion
    }
}
