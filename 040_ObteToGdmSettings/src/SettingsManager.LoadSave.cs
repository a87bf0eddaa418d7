/*
 * Builds the settings tree from an XML definition, loads each setting's value from the current
 * user's registry, and writes changed settings back. Initialize parses the supplied XML or the
 * APPSETTINGS resource. BuildSettings turns settingnode and settingitem elements into SettingNode
 * and SettingItem objects, merging in resource definitions for nodes marked ref, and LoadSettings
 * then reads each item's value or seeds the registry with its default. Save and SaveSettings walk
 * the tree through SaveNodes and SaveItems, raising a changing event that can cancel a write and a
 * changed event after it. The static state (_Nodes, _Items, _Changed, _Initialized, _SettingsKey
 * and the info dictionaries) is filled by Initialize, and Save writes nothing until Initialize has
 * run.
 */
namespace ObteTo.Gdm.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AGL = Ixbetia.WinAGL;
    using Microsoft.Win32;
    using Forms = System.Windows.Forms;
    using System.Windows.Forms;
    using Drawing = System.Drawing;
    using ACL = Ixbetia.WinACL;
    using Core;
    using System.Xml;
    using global::System.Globalization;

    public static partial class SettingsManager
    {
        #region Protected Methods
        /// <summary>
        /// Reads or seeds a value for each listed item that has a type other than None and is not
        /// Virtual, under AppRootPath in HKEY_CURRENT_USER. Returns false only when an exception
        /// was caught and logged, which ends the loop at the failing item.
        /// </summary>
        internal static bool LoadSettings(IEnumerable<SettingItem> list, LoadSettingKind kind)
        {
            Logger.Add($"{kind} Settings...");

            bool ret = false;

            try
            {
                using (RegistryKey rootKey = Registry.CurrentUser.CreateSubKey(AppRootPath, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (kind == LoadSettingKind.Loading)
                    {
                        // Only the Loading pass compares the stored StateInfo value with
                        // StateVersion; on any mismatch ResetStateInfo runs before item values are
                        // read.
                        if (string.CompareOrdinal(StateVersion, rootKey.GetSubKeyValueAsString("StateInfo")) != 0)
                        {
                            ResetStateInfo();
                        }
                    }

                    foreach (var item in list.Where(item =>
                        item.Type != SettingItemType.None &&
                        !item.Options.HasFlag(SettingItemOption.Virtual))
                    )
                    {
                        string keyPath = item.GetKeyPath();

                        // CreateSubKey opens the key or creates it, so every loaded item gets its
                        // key even before a value is stored in it.
                        using (RegistryKey subKey = rootKey.CreateSubKey(GetActualKey(keyPath), RegistryKeyPermissionCheck.ReadWriteSubTree))
                        {
                            // Carries a value over from the unscoped path: with _SettingsKey
                            // "Beta", an item under "Settings\General" reads
                            // "Settings\Beta\General", and if that key lacks the value but
                            // "Settings\General" has it, the value is copied first. The switch
                            // below then reads the copied value.
                            if (!subKey.ContainsValue(item.Key) && rootKey.ContainsKey(keyPath))
                            {
                                using (RegistryKey oldSubKey = rootKey.OpenSubKey(keyPath, RegistryKeyPermissionCheck.ReadSubTree))
                                {
                                    if (oldSubKey.ContainsValue(item.Key))
                                    {
                                        subKey.SetValue(item.Key, oldSubKey.GetValue(item.Key));
                                    }
                                }
                            }

                            // Read-only items are neither read from nor seeded into the registry;
                            // they keep the value from their definition.
                            if (!item.ReadOnly)
                            {
                                switch (item.Type)
                                {
                                    case SettingItemType.TrueFalse:
                                    case SettingItemType.EnumFlag:
                                    case SettingItemType.Number:
                                    case SettingItemType.ColorPicker:
                                    case SettingItemType.EnabledDisabled:
                                    case SettingItemType.YesNo:
                                        // A stored registry value replaces the item's value. When
                                        // the value is missing, only Loading and Attaching seed
                                        // it, here as an integer, so an item saved later is read
                                        // back in the same form.
                                        if (subKey.ContainsValue(item.Key))
                                        {
                                            item.Value = subKey.GetValueAsString(item.Key);
                                        }
                                        else
                                        {
                                            if (kind == LoadSettingKind.Loading || kind == LoadSettingKind.Attaching)
                                            {
                                                subKey.SetValue(item.Key, item.ValueAsInteger);
                                            }
                                        }
                                        break;

                                    case SettingItemType.Double:
                                    case SettingItemType.Spinner:
                                    case SettingItemType.Slider:
                                        // Same read-or-seed rule as the integer group; only the
                                        // stored form differs.
                                        if (subKey.ContainsValue(item.Key))
                                        {
                                            item.Value = subKey.GetValueAsString(item.Key);
                                        }
                                        else
                                        {
                                            if (kind == LoadSettingKind.Loading || kind == LoadSettingKind.Attaching)
                                            {
                                                // Doubles are written as strings in the default
                                                // culture, the one they are read back with.
                                                subKey.SetValue(item.Key, item.ValueAsDouble.ToString(CoreGlobals.DefaultCulture));
                                            }
                                        }
                                        break;

                                    case SettingItemType.DatePicker:
                                        // Date items and the default group store Value as it is,
                                        // with no conversion in either direction.
                                        if (subKey.ContainsValue(item.Key))
                                        {
                                            item.Value = subKey.GetValueAsString(item.Key);
                                        }
                                        else
                                        {
                                            if (kind == LoadSettingKind.Loading || kind == LoadSettingKind.Attaching)
                                            {
                                                subKey.SetValue(item.Key, item.Value);
                                            }
                                        }
                                        break;

                                    default:
                                        if (subKey.ContainsValue(item.Key))
                                        {
                                            item.Value = subKey.GetValueAsString(item.Key);
                                        }
                                        else
                                        {
                                            if (kind == LoadSettingKind.Loading || kind == LoadSettingKind.Attaching)
                                            {
                                                subKey.SetValue(item.Key, item.Value);
                                            }
                                        }
                                        break;
                                }
                            }

                            if (kind == LoadSettingKind.Loading || kind == LoadSettingKind.Attaching)
                            {
                                // Validate runs after the value has been read or seeded, so a
                                // value that came from the registry is checked too.
                                item.Validate();
                            }
                        }
                    }
                }

                ret = true;
            }
            catch (Exception e)
            {
                Logger.Add(e, "SettingsManager_LoadSettings");
            }

            // _Changed is cleared even when loading failed, so Save writes nothing until something
            // marks settings changed again.
            _Changed = false;
            return ret;
        }

        /// <summary>
        /// Saves settings only if changed.
        /// </summary>
        /// <returns>true if settings were saved, false otherwise.</returns>
        public static bool Save()
        {
            // Short-circuits: SaveSettings runs only after Initialize has set _Initialized and
            // something, such as Reset, has set _Changed.
            return _Initialized && _Changed && SaveSettings();
        }

        /// <summary>
        /// Saves all settings regardless of changes.
        /// </summary>
        /// <returns>true if settings were saved, false otherwise.</returns>
        internal static bool SaveSettings()
        {
            Logger.Add("Saving Settings...");

            bool ret = false;

            using (WaitCursor wc = new WaitCursor())
            {
                try
                {
                    using (RegistryKey rootKey = Registry.CurrentUser.CreateSubKey(AppRootPath, RegistryKeyPermissionCheck.ReadWriteSubTree))
                    {
                        // ret becomes true only if SaveNodes reports that at least one node wrote
                        // something; a tree with no changes gives false.
                        if (SaveNodes(_Nodes, rootKey))
                        {
                            ret = true;
                        }
                    }

                    if (ret == true)
                    {
                        // Synchronization is requested only after a write succeeded, and only if a
                        // sink is set.
                        _SyncSink?.Synchronize();
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.Add(ex, "SettingsManager_SaveSettings");
                }

                // Runs after success or failure, while the wait cursor is still held, so pending
                // window messages are processed before the cursor is restored.
                Forms.Application.DoEvents();
            }

            return ret;
        }

        /// <summary>
        /// Recursive writer for a node collection. Only nodes whose HasChanged is true are visited,
        /// so an unchanged node's children are skipped too. Child nodes receive the same rk, so
        /// each node's GetKeyPath is resolved against the application root and not against its
        /// parent's key. Returns true if any node in the subtree wrote.
        /// </summary>
        internal static bool SaveNodes(SettingNodes nodes, RegistryKey rk)
        {
            bool setsWritten = false;

            foreach (var node in nodes.Where(node => node.HasChanged()))
            {
                SettingEventArgs sea = new SettingEventArgs(node.Key);

                // A handler that sets Cancel keeps the node and its children from being written,
                // and the node is reverted.
                RaiseOnChanging(sea);
                if (!sea.Cancel)
                {
                    bool written = false;

                    if (node.HasItems)
                    {
                        using (RegistryKey subKey = rk.CreateSubKey(GetActualKey(node.GetKeyPath()), RegistryKeyPermissionCheck.ReadWriteSubTree))
                        {
                            if (SaveItems(node.Items, subKey))
                            {
                                written = true;
                            }
                        }
                    }

                    if (node.HasNodes)
                    {
                        if (SaveNodes(node.Nodes, rk))
                        {
                            written = true;
                        }
                    }

                    // A non-Automatic node carrying the Changed flag, which Reset sets when a page
                    // handled ResetToDefault, is committed and counts as written even if none of
                    // its items changed.
                    if (!node.Options.HasFlag(SettingNodeOption.Automatic))
                    {
                        if (node.Options.HasFlag(SettingNodeOption.Changed))
                        {
                            node.Commit();
                            written = true;
                        }
                    }

                    if (written == true)
                    {
                        setsWritten = true;
                        // Recache and OnChange run after the node's items and child nodes are
                        // saved, so child nodes raise OnChange before their parent.
                        GlobalSettings.Recache(node.Key);
                        RaiseOnChange(sea);
                    }
                }
                else
                {
                    node.Revert();
                }
            }

            return setsWritten;
        }

        /// <summary>
        /// Writes each changed, non-Virtual item as a value of rk, the node's key. Nested items are
        /// written to the same key, not to a subkey, and they are visited even when their parent
        /// item did not change. Returns true if any item at any depth was written.
        /// </summary>
        internal static bool SaveItems(SettingItems items, RegistryKey rk)
        {
            bool written = false;

            foreach (var item in items)
            {
                if (item.HasChanged && !item.Options.HasFlag(SettingItemOption.Virtual))
                {
                    // The event carries the new and old values so a handler can inspect both
                    // before deciding whether to cancel.
                    SettingEventArgs sea = new SettingEventArgs(item.Key)
                    {
                        Value = item.GetValue(),
                        OldValue = item.GetOldValue(),
                    };

                    RaiseOnChanging(sea);
                    if (!sea.Cancel)
                    {
                        // Commit runs before the registry write. An exception from SetValue is not
                        // caught here; it leaves the whole save through SaveSettings's catch.
                        item.Commit();

                        // Stores the same forms LoadSettings seeds: an integer for the boolean,
                        // enum, number and color group, a string in the default culture for the
                        // double group, and Value as it is otherwise.
                        switch (item.Type)
                        {
                            case SettingItemType.TrueFalse:
                            case SettingItemType.EnumFlag:
                            case SettingItemType.Number:
                            case SettingItemType.ColorPicker:
                            case SettingItemType.EnabledDisabled:
                            case SettingItemType.YesNo:
                                rk.SetValue(item.Key, item.ValueAsInteger);
                                break;

                            case SettingItemType.Double:
                            case SettingItemType.Spinner:
                            case SettingItemType.Slider:
                                rk.SetValue(item.Key, item.ValueAsDouble.ToString(CoreGlobals.DefaultCulture));
                                break;

                            case SettingItemType.DatePicker:
                                rk.SetValue(item.Key, item.Value);
                                break;

                            default:
                                rk.SetValue(item.Key, item.Value);
                                break;
                        }

                        written = true;
                        RaiseOnChange(sea);
                    }
                    else
                    {
                        // A cancelled item is reverted, is not written and raises no OnChange.
                        item.Revert();
                    }
                }

                if (item.HasItems && SaveItems(item.Items, rk))
                {
                    written = true;
                }
            }

            return written;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Resets one node found anywhere in the tree together with its children; an unknown key
        /// does nothing.
        /// </summary>
        internal static void Reset(string key)
        {
            var node = _Nodes.FindChild(key);
            if (node != null)
            {
                Reset(node, true);
            }
        }

        internal static void Reset(string[] keys)
        {
            // A null or empty key array gives an empty set, which matches every node. Keys are
            // matched ignoring case, and only each node's own items are reset, not its child
            // nodes.
            var hs = new HashSet<string>(keys ?? new string[0], StringComparer.OrdinalIgnoreCase);

            _Nodes.GetNodes().Where(node => hs.Count == 0 || hs.Contains(node.Key)).ForEach(
                node => Reset(node, false));
        }

        /// <summary>
        /// Gives page handlers a ResetToDefault action for non-Automatic nodes first; a handled
        /// action flags the node Changed so SaveNodes commits it. A handler exception is logged and
        /// the reset continues. Then the whole node, or only its own items, is reset if CanReset
        /// allows it. If not, the method returns without setting _Changed, although the node's
        /// Changed flag may already be set.
        /// </summary>
        static void Reset(SettingNode node, bool children)
        {
            if (!node.Options.HasFlag(SettingNodeOption.Automatic))
            {
                try
                {
                    OptionPageEventArgs e = new OptionPageEventArgs(node.Key, ACL.DialogAction.ResetToDefault);

                    RaiseOnPageAction(e);
                    if (e.Handled)
                    {
                        node.Options |= SettingNodeOption.Changed;
                    }
                }
                catch (Exception e)
                {
                    Logger.Add(e, "SettingsManager_Reset");
                }
            }

            if (children)
            {
                if (!node.CanReset())
                {
                    return;
                }

                node.Reset();
            }
            else
            {
                if (node.HasItems)
                {
                    if (!node.Items.CanReset())
                    {
                        return;
                    }

                    node.Items.Reset();
                }
            }

            _Changed = true;
        }

        /// <summary>
        /// Order matters: nodes and items come first so GetAllKeys sees every key. Info lists from
        /// the resource document are applied before those from root, so an entry in root overwrites
        /// a resource entry with the same key.
        /// </summary>
        static IEnumerable<SettingItem> BuildSettings(XmlNode root)
        {
            List<SettingItem> list = new List<SettingItem>(100);

            BuildSettingNodes(root, list);
            var keys = GetAllKeys();

            if (_AppSettings != null)
            {
                BuildQuickLists(_AppSettings, keys);
                BuildHelpInfos(_AppSettings, keys);
                BuildResetInfos(_AppSettings, keys);
            }

            BuildQuickLists(root, keys);
            BuildHelpInfos(root, keys);
            BuildResetInfos(root, keys);

            if (_HideKeys != null && _HideKeys.Length != 0)
            {
                ToggleVisibility(_HideKeys, false);
            }

            // Releases the resource document; a later GetAppNode or GetAppSettings call loads and
            // parses it again.
            _AppSettings = null;
            return list;
        }

        /// <summary>
        /// settingnode elements under a settingnodes container are built with the sibling settings
        /// element as the source of settinglist items. settingnode elements placed directly under
        /// root are built afterwards without it. EnforceRelations runs once over the finished tree.
        /// </summary>
        static void BuildSettingNodes(XmlNode root, List<SettingItem> list)
        {
            var settingNodes = root.SelectSingleNode("settingnodes");
            if (settingNodes != null)
            {
                BuildSettingNodes(_Nodes, settingNodes, root.SelectSingleNode("settings"), list);
            }
            BuildSettingNodes(_Nodes, root, null, list);
            _Nodes.EnforceRelations(null);
        }

        /// <summary>
        /// A node whose key is already in parent is reused rather than duplicated, so a later
        /// definition only adds items and child nodes to it.
        /// </summary>
        static void BuildSettingNodes(SettingNodes parent, XmlNode nodes, XmlNode settings, List<SettingItem> list)
        {
            var e = nodes.SelectNodes("settingnode");

            foreach (XmlNode child in e)
            {
                string key = GetNodeKey(child);
                var node = parent.FindChild(key);

                if (node == null)
                {
                    // if the node also needs to use app definitions, the app node needs to be retrieved.

                    if (child.GetAttributeValueAsBoolean("ref", false))
                    {
                        var peer = GetAppNode(key);

                        if (peer != null)
                        {
                            node = new SettingNode(key, child.GetAttributeValue("oldkey"))
                            {
                                Text = child.GetAttributeValue("title", peer.GetAttributeValue("title")),
                                HelpId = peer.GetAttributeValueAsInteger("help", 0),
                                Options = (SettingNodeOption)peer.GetAttributeValueAsInteger("flags", 0)
                            };

                            InsertNode(parent, peer, node);
                            AddItems(key, peer, GetAppSettings(), node, list);
                        }
                    }

                    // Covers both a node without ref and a ref node that has no match in the
                    // resource document.
                    if (node == null)
                    {
                        node = new SettingNode(key , child.GetAttributeValue("oldkey"))
                        {
                            Text = child.GetAttributeValue("title"),
                            HelpId = child.GetAttributeValueAsInteger("help", 0),
                            Options = (SettingNodeOption)child.GetAttributeValueAsInteger("flags", 0)
                        };

                        InsertNode(parent, child, node);
                    }
                }

                // Runs for both new and reused nodes; BuildSettingItems skips keys the node
                // already holds.
                AddItems(key, child, settings, node, list);

                if (child.HasChildNodes)
                {
                    BuildSettingNodes(node.Nodes, child, settings, list);
                }
            }
        }

        /// <summary>
        /// Items from the matching settinglist in settings are added before the inline settingitem
        /// elements. Because existing items are reused, the first definition of a key keeps its
        /// attributes.
        /// </summary>
        static void AddItems(string key, XmlNode xn, XmlNode settings, SettingNode node, List<SettingItem> list)
        {
            var settingList = settings?.SelectSingleNode($"settinglist[@key='{key}']");
            if (settingList != null)
            {
                BuildSettingItems(node.Items, settingList, list);
            }

            BuildSettingItems(node.Items, xn, list);
        }

        /// <summary>
        /// The relative attribute lists candidate anchors split on ';', ',' or '|', and the first
        /// key found anywhere in the tree is used; relation defaults to Next. Example:
        /// relative="A;B", relation="Previous", A absent and B at index 3 gives an insert at index
        /// 3, just before B. With no anchor found the node goes to the top level, at the front for
        /// First and at the end otherwise; with no relative attribute it goes into parent.
        /// </summary>
        static void InsertNode(SettingNodes parent, XmlNode child, SettingNode node)
        {
            string[] peers = child.GetAttributeValue("relative", string.Empty).Split(new char[] { ';', ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
            RelationKind relation = Enum<RelationKind>.FromValue(child.GetAttributeValue("relation"), true, RelationKind.Next);

            if (peers.Length != 0)
            {
                var target = peers.Select(sv => _Nodes.FindChild(sv)).FirstOrDefault(p => p != null);

                if (target != null)
                {
                    // The anchor's own sibling collection: its parent's Nodes, or the top-level
                    // _Nodes when the parent is not a SettingNode.
                    var col = (target.Parent as SettingNode)?.Nodes ?? _Nodes;
                    var index = col.IndexOf(target);

                    switch (relation)
                    {
                        case RelationKind.First:
                            col.Insert(0, node);
                            break;

                        case RelationKind.Previous:
                            col.Insert(index, node);
                            break;

                        case RelationKind.Next:
                            col.Insert(index + 1, node);
                            break;

                        case RelationKind.Child:
                            target.Nodes.Add(node);
                            break;

                        // Any other relation value appends the node to the end of the anchor's
                        // collection.
                        default:
                            col.Add(node);
                            break;
                    }
                }
                else if (relation == RelationKind.First)
                {
                    _Nodes.Insert(0, node);
                }
                else
                {
                    _Nodes.Add(node);
                }
            }
            else
            {
                parent.Add(node);
            }
        }

        /// <summary>
        /// type and flags are read as integers defaulting to 0. Validate and Commit run right after
        /// creation, so the defined value becomes the item's committed starting point.
        /// </summary>
        static void BuildSettingItems(SettingItems parent, XmlNode node, List<SettingItem> list)
        {
            foreach (XmlNode child in node.SelectNodes("settingitem"))
            {
                string key = GetNodeKey(child);
                var item = parent.Find(key);

                if (item == null)
                {
                    item = new SettingItem(key, child.GetAttributeValue("oldkey"), (SettingItemType)child.GetAttributeValueAsInteger("type", 0), child.GetAttributeValue("defaultvalue"))
                    {
                        Options = (SettingItemOption)child.GetAttributeValueAsInteger("flags", 0),
                        Min = child.GetAttributeValue("min"),
                        Max = child.GetAttributeValue("max"),
                        Url = child.GetAttributeValue("url"),
                        Text = child.GetAttributeValue("title"),
                        Value = child.GetAttributeValue("value"),
                        ReadOnly = child.GetAttributeValueAsBoolean("readonly", false),
                    };
                    parent.Add(item);

                    item.Validate();
                    item.Commit();

                    // Only typed items with a non-empty key are entered in _Items and in list, and
                    // only the first time their key is seen. list is what LoadSettings reads, so
                    // an item whose key was already used stays in the tree but is never loaded.
                    if (item.Type != SettingItemType.None && !string.IsNullOrEmpty(item.Key) && !_Items.ContainsKey(key))
                    {
                        list.Add(item);
                        _Items.Add(key, item);
                    }
                }

                if (child.HasChildNodes)
                {
                    // Nested settingitem elements become sub-items, which SaveItems writes to the
                    // same registry key as their parent.
                    BuildSettingItems(item.Items, child, list);
                }
            }
        }

        static void BuildQuickLists(XmlNode root, HashSet<string> keys)
        {
            var node = root.SelectSingleNode("quicklists");
            if (node == null)
            {
                return;
            }

            foreach (XmlNode child in node.SelectNodes("quicklist"))
            {
                AddQuickList(child, keys);
            }
        }

        /// <summary>
        /// Ignores lists whose key names no known node, item or Url. Each quicklistitem becomes a
        /// pair of its integer value (default 0) and its title, and a later list for the same key
        /// replaces the earlier one.
        /// </summary>
        static void AddQuickList(XmlNode node, HashSet<string> keys)
        {
            string key = node.GetAttributeValue("key", string.Empty);
            if (!keys.Contains(key))
            {
                return;
            }

            var list = node.SelectNodes("quicklistitem").Cast<XmlNode>().Select(xt => new KeyValuePair<int, string>(xt.GetAttributeValueAsInteger("value", 0), xt.GetAttributeValue("title"))).ToArray();
            _QuickLists[node.GetAttributeValue("key", string.Empty)] = list;
        }

        static void BuildHelpInfos(XmlNode root, HashSet<string> keys)
        {
            // Keeps the inner text of each infoitem whose key is known; a later call overwrites an
            // earlier text for the same key.
            var node = root.SelectSingleNode("infolists/helpinfolist");
            if (node == null)
            {
                return;
            }

            foreach (XmlNode child in node.SelectNodes("infoitem"))
            {
                string key = child.GetAttributeValue("key", string.Empty);
                if (keys.Contains(key))
                {
                    _HelpInfos[key] = child.InnerText;
                }
            }
        }

        static void BuildResetInfos(XmlNode root, HashSet<string> keys)
        {
            // Same rule as BuildHelpInfos, for reset texts.
            var node = root.SelectSingleNode("infolists/resetinfolist");
            if (node == null)
            {
                return;
            }

            foreach (XmlNode child in node.SelectNodes("infoitem"))
            {
                string key = child.GetAttributeValue("key", string.Empty);
                if (keys.Contains(key))
                {
                    _ResetInfos[key] = child.InnerText;
                }
            }
        }

        /// <summary>
        /// Collects item keys, non-empty node keys and non-empty item Url values in one set that
        /// ignores case, so info and quick lists can target any of them.
        /// </summary>
        static HashSet<string> GetAllKeys()
        {
            HashSet<string> keys = new HashSet<string>(_Items.Keys, StringComparer.OrdinalIgnoreCase);
            keys.AddRange(_Nodes.GetNodes().Where(node => !string.IsNullOrEmpty(node.Key)).Select(node => node.Key));
            keys.AddRange(_Items.Values.Where(item => !string.IsNullOrEmpty(item.Url)).Select(item => item.Url));

            return keys;
        }

        /// <summary>
        /// Loads the resource document once. If loading or parsing fails, an empty appsettings
        /// element is used, so lookups in it find nothing.
        /// </summary>
        static void InitializeAppSettings()
        {
            if (_AppSettings != null)
            {
                return;
            }

            XmlDocument doc = new XmlDocument();

            try
            {
                doc.LoadXml(ResModule.LoadResData("APPSETTINGS"));
            }
            catch
            {
                doc.LoadXml($@"<appsettings/>");
            }

            _AppSettings = doc.DocumentElement;
        }

        static XmlNode GetAppNode(string key)
        {
            InitializeAppSettings();
            return _AppSettings?.SelectSingleNode($"//settingnode[@key='{key}']");
        }

        static XmlNode GetAppSettings()
        {
            InitializeAppSettings();
            return _AppSettings?.SelectSingleNode("settings");
        }

        /// <summary>
        /// Uses the key attribute when it is not blank. Otherwise it builds a dotted path from the
        /// title and the key (or title) of each enclosing settingitem, settinglist or settingnode,
        /// stopping at the first other element. Example: an untitled-key item "Size" inside a
        /// settingnode keyed "Editor" gets "Editor.Size".
        /// </summary>
        static string GetNodeKey(XmlNode node)
        {
            string key = node.GetAttributeValue("key", string.Empty);

            if (!string.IsNullOrWhiteSpace(key))
            {
                return key;
            }

            key = node.GetAttributeValue("title", string.Empty);
            node = node.ParentNode;

            while (node != null && (node.Name == "settingitem" || node.Name == "settinglist" || node.Name == "settingnode"))
            {
                key = $"{node.GetAttributeValue("key", node.GetAttributeValue("title", string.Empty))}.{key}";
                node = node.ParentNode;
            }

            return key;
        }

        /// <summary>
        /// Scopes paths under "Settings\" by _SettingsKey: with "Beta", "Settings\General" becomes
        /// "Settings\Beta\General". Paths already scoped, paths outside "Settings\" and an empty
        /// _SettingsKey are returned unchanged.
        /// </summary>
        static string GetActualKey(string key)
        {
            if (string.IsNullOrEmpty(_SettingsKey) || !key.StartsWith("Settings\\"))
            {
                return key;
            }

            if (!key.StartsWith("Settings\\" + _SettingsKey + "\\"))
            {
                key = key.Insert(key.IndexOf('\\') + 1, _SettingsKey + "\\");
            }

            return key;
        }

        /// <summary>
        /// "Beta" becomes "\Beta"; a blank value or one already starting with a backslash is
        /// returned unchanged.
        /// </summary>
        static string AddSlash(string value)
        {
            if (!string.IsNullOrWhiteSpace(value) && value[0] != '\\')
            {
                value = '\\' + value;
            }

            return value;
        }

        /// <summary>
        /// A null or empty state, or any failure while decompressing, gives null.
        /// </summary>
        static string DecompressState(string state)
        {
            if (string.IsNullOrEmpty(state) || state.Length == 0)
            {
                return null;
            }

            try
            {
                return AGL.WinGlobals.Decompress(state);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Mirrors DecompressState: empty input or any failure gives null.
        /// </summary>
        static string CompressState(string state)
        {
            if (string.IsNullOrEmpty(state) || state.Length == 0)
            {
                return null;
            }

            try
            {
                return AGL.WinGlobals.Compress(state);
            }
            catch
            {
                return null;
            }
        }

        static string GetKeyHash(string key)
        {
            // The checksum is formatted as uppercase hexadecimal.
            return CoreGlobals.ComputeChecksum(key).ToString("X");
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Uses default CustomSettings; does nothing once settings are initialized.
        /// </summary>
        public static void Initialize()
        {
            if (!_Initialized)
            {
                Initialize(new CustomSettings());
            }
        }

        /// <summary>
        /// _Initialized is set before any parsing, so a repeated call returns at once even if this
        /// one threw.
        /// </summary>
        public static void Initialize(CustomSettings cs)
        {
            if (_Initialized)
            {
                return;
            }

            Logger.StartTimer("Initializing Settings...");
            _Initialized = true;
            _DefaultVisualTheme = cs.VisualTheme;
            _DefaultColorScheme = cs.ColorScheme;
            _UserSettingsPath = "Settings";
            _StateInfoKey = "StateInfo";
            _HideKeys = cs.HideKeys;
            _SettingsKey = cs.Key;

            if (!string.IsNullOrWhiteSpace(_SettingsKey))
            {
                // With Key "Beta", _UserSettingsPath becomes "Settings\Beta" and _StateInfoKey
                // becomes "StateInfo\Beta".
                _UserSettingsPath += AddSlash(_SettingsKey);
                _StateInfoKey += AddSlash(_SettingsKey);
            }

            XmlDocument doc = new XmlDocument();

            try
            {
                // Blank cs.Xml uses the resource document; XML that fails to parse also falls back
                // to it, and a failure there is not caught.
                doc.LoadXml(string.IsNullOrWhiteSpace(cs.Xml) ? ResModule.LoadResData("APPSETTINGS") : cs.Xml);
            }
            catch
            {
                doc.LoadXml(ResModule.LoadResData("APPSETTINGS"));
            }

            // The tree must be built before LoadSettings reads values, and the theme is applied
            // only after the values are loaded.
            LoadSettings(BuildSettings(doc.DocumentElement), LoadSettingKind.Loading);
            InitializeVisualTheme(_DefaultVisualTheme, _DefaultColorScheme);
            Logger.StopTimer("Initializing Settings...");
        }

        public static event OnSettingPageEventHandler OnImageReq
        {
            // Handlers are kept in a lazily created list, so one handler can be added more than
            // once and each remove drops only one copy.
            add { (e_OnImageReqLst ?? (e_OnImageReqLst = new List<OnSettingPageEventHandler>())).Add(value); }
            remove { e_OnImageReqLst?.Remove(value); }
        }

        internal static void RaiseOnImageReq(object sender, SettingEventArgs e)
        {
            // Calls every handler in the order added, skipping null entries; none is skipped when
            // an earlier one sets Handled.
            e_OnImageReqLst?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Built-in key patterns are tried first and end the request on a match. Otherwise the
        /// handlers run, and if none handled it or set an image, SetImage is tried again on fresh
        /// event args for the same key and only the image is copied back.
        /// </summary>
        internal static void RaiseOnImageReq(SettingEventArgs e)
        {
            if (SetImage(e))
            {
                return;
            }

            RaiseOnImageReq(null, e);

            if (e.Handled || e.Image != null)
            {
                return;
            }

            var e1 = new SettingEventArgs(e.Key);

            if (SetImage(e1))
            {
                e.Image = e1.Image;
            }
        }

        private static bool SetImage(SettingEventArgs e)
        {
            // Patterns are tested in order and the first match wins. The specific ChartViewer
            // patterns come before the general "*.ChartViewer*", so
            // "Options.ChartViewer.RangeScale" gets the RangeScale image and never reaches the
            // general case.
            if (e.Key.Like("*.Environment", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(2014, ImageSize.Large);
                return true;
            }

            if (e.Key.Like("*.Formatting", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(2015, ImageSize.Large);
                return true;
            }

            if (e.Key.Like("*.FileLocations", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(2016, ImageSize.Large);
                return true;
            }

            if (e.Key.Like("*.ErrorReporting", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(2017, ImageSize.Large);
                return true;
            }

            // DataGrid and Statuses share one image.
            if (e.Key.Like("*.ChartViewer.DataGrid", true) || e.Key.Like("*.ChartViewer.Statuses", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(1411, ImageSize.Large);
                return true;
            }

            if (e.Key.Like("*.ChartViewer.RangeScale", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(1404, ImageSize.Large);
                return true;
            }

            if (e.Key.Like("*.ChartViewer.DataChart", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(1410, ImageSize.Large);
                return true;
            }

            if (e.Key.Like("*.ChartViewer*", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(2018, ImageSize.Large);
                return true;
            }

            if (e.Key.Like("*.VisualThemes*", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(2013, ImageSize.Large);
                return true;
            }

            if (e.Key.Like("*.CodeEditor*", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(2133, ImageSize.Large);
                return true;
            }

            if (e.Key.Like("*.ImportExport*", true))
            {
                e.Image = Resources.GlobalResources.LoadGlbResBitmap(2005, ImageSize.Large);
                return true;
            }

            // No pattern matched, so the caller falls through to the event handlers.
            return false;
        }
        #endregion
    }
}
