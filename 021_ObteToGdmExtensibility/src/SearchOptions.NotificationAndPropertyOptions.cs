/*
 * Builds, reads and restores the search editors for notification searches and for template
 * property and template view searches. Each editor exists twice: a property grid (pgStandard) for
 * standard mode and a tree (tvColumns) for advanced mode, chosen by _Advanced. The Show methods
 * fill both controls, tagging each row or node with a PropertyItem whose Name is the key that the
 * criteria code matches on. The Get methods turn the current selection into a SearchCriteria, and
 * the Set methods push saved criteria back into rows by the same names. A Set method can only fill
 * rows that the matching Show method has already created, so Show must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Types;
using Ixbetia.WinACL;
using XtremePropertyGrid;

namespace ObteTo.Gdm.Extensibility
{

    public partial class SearchOptions
    {

        /// <summary>
        /// Builds notification criteria from the active editor. In advanced mode the selected tree
        /// nodes are passed whole. In standard mode each selected grid property is routed by its
        /// PropertyItem name to a typed field, and any other name, such as ModifiedRange,
        /// ModifiedFrom or ModifiedTo, goes to GetCriteriaOptions.
        /// </summary>
        private SearchCriteria GetNotificationOptions()
        {
            var result = new SearchCriteria(_Kind, _Advanced);
            if (_Advanced)
                result.NotificationCriteria = new NotificationSearchCriteria(GetSelNodes());
            else
            {
                var notificationCriteria = new NotificationSearchCriteria();

                // Only what GetSelProps returns is considered, so a row it omits leaves the
                // matching field of the new criteria at its default.
                foreach (PropertyItem prop in GetSelProps())
                {
                    switch (prop.Name)
                    {
                        case "Action":
                            notificationCriteria.Action = prop.Value;
                            break;
                        case "Entity":
                            notificationCriteria.Entity = prop.Value;
                            break;
                        case "Uri":
                            notificationCriteria.Uri = prop.Value;
                            break;
                        case "User":
                            notificationCriteria.User = prop.Value;
                            break;
                        // Dismissed is recorded twice: as a Boolean PropertyItem in Properties and
                        // as the IsDismissed flag. The flag is true only when the value text
                        // equals the number of DismissedOptions.True, so any other option or an
                        // empty value gives false.
                        case "IsDismissed":                            
                            notificationCriteria.Properties.Add(new PropertyItem("IsDismissed", BaseType.Boolean, prop.Value));
                            notificationCriteria.IsDismissed = prop.Value == ((int)DismissedOptions.True).ToString();
                            break;
                        default:
                            GetCriteriaOptions(notificationCriteria, prop);
                            break;
                    }
                }

                result.NotificationCriteria = notificationCriteria;
            }
            
            // Set after the branch, so advanced criteria also get StrictMatch from the ExactMatch
            // option.
            result.NotificationCriteria.StrictMatch = _Options.HasFlag(SearchOption.ExactMatch);
            return result;
        }

        /// <summary>
        /// Restores saved notification criteria into the editor. Advanced mode gives CustomCriteria
        /// to SetCriteriaNodes and does not touch the grid. Standard mode walks the existing grid
        /// rows and sets those whose tag name matches a saved field.
        /// </summary>
        private void SetNotificationOptions(NotificationSearchCriteria criteria)
        {
            if (_Advanced)
            {
                SetCriteriaNodes(criteria.CustomCriteria);
                return;
            }

            // The Where drops category rows and any item without a PropertyItem tag, so the cast
            // below always meets a PropertyItem.
            foreach (var pg in GetPropItems().Where(pg => pg.Tag is PropertyItem))
            {
                var prop = (PropertyItem)pg.Tag;

                switch (prop.Name)
                {
                    case "Action":
                        // A blank or whitespace-only saved value skips the row rather than
                        // clearing it, so the row keeps what it already showed.
                        if (string.IsNullOrEmpty(Strings.Trim(criteria.Action))) continue;

                        prop.Value = criteria.Action;
                        // The grid shows Action as text, so the saved name is set as it is.
                        pg.Value = prop.Value;
                        break;
                    case "Entity":
                        if (string.IsNullOrEmpty(Strings.Trim(criteria.Entity))) continue;

                        prop.Value = criteria.Entity;
                        pg.Value = prop.Value;
                        break;
                    case "Uri":
                        if (string.IsNullOrEmpty(Strings.Trim(criteria.Uri))) continue;

                        prop.Value = criteria.Uri;
                        pg.Value = prop.Value;
                        break;
                    case "User":
                        if (string.IsNullOrEmpty(Strings.Trim(criteria.User))) continue;

                        prop.Value = criteria.User;
                        pg.Value = criteria.User;
                        break;
                    case "IsDismissed":
                        if (string.IsNullOrEmpty(Strings.Trim(criteria.User))) continue;
                        // The tag takes the saved flag through ValueAsBoolean, while the grid row
                        // is given the raw bool.
                        prop.ValueAsBoolean = criteria.IsDismissed;
                        pg.Value = criteria.IsDismissed;
                        break;
                    // Rows not named above, including the Modified range and its dates, are
                    // restored by SetCriteriaOptions, which also receives the grid item so it can
                    // update the display.
                    default:
                        SetCriteriaOptions(criteria, prop, pg);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the notification rows in the grid and the tree. pgStandard.Tag records the kind
        /// last built, so the controls are rebuilt only when coming from another kind. SetViewMode
        /// and ResetSelection run on every call.
        /// </summary>
        private void ShowNotificationOptions()
        {
            // After a build the tag holds a SearchKind, so comparing its numeric value with
            // Notifications tells whether the grid already shows these rows.
            if (Convert.ToInt32(Conversion.Val(pgStandard.Tag)) != (int)SearchKind.Notifications)
            {
                pgStandard.Tag = SearchKind.Notifications;
                pgStandard.Categories.Clear();
                tvColumns.Nodes.Clear();
                pgStandard.VariableItemsHeight = true;
                pgStandard.Categories.Clear();

                // Redraw stays locked while both categories are added and is released once the
                // last row is in place.
                pgStandard.LockRedraw = true;

                var category = pgStandard.AddCategory("Notification Details");

                // The Action combo lists each distinct action name from NotificationEvents once,
                // compared without regard to case and sorted. Every entry carries data 0, because
                // the chosen text itself is the value.
                var item = category.AddChildItem(PropertyItemType.PropertyItemString, "Action", string.Empty);

                item.Populate(Types.NotificationEvents.SelectDistinct(p => p.Action, StringComparer.OrdinalIgnoreCase).OrderBy(p => p), p => new KeyValuePair<string, int>(p, 0));
                item.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                // The tag name, not the row caption, is the key used by the Get and Set methods.
                // The two can differ, as with the Dismissed row whose tag is IsDismissed.
                item.Tag = new PropertyItem("Action", BaseType.String, string.Empty);

                item = category.AddChildItem(PropertyItemType.PropertyItemString, "Entity", string.Empty);

                item.Populate(Types.NotificationEvents.SelectDistinct(p => p.Entity, StringComparer.OrdinalIgnoreCase).OrderBy(p => p), p => new KeyValuePair<string, int>(p, 0));
                item.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                item.Tag = new PropertyItem("Entity", BaseType.String, string.Empty);

                item = category.AddChildItem(PropertyItemType.PropertyItemString, "Uri", string.Empty);

                // Uri gets edit and combo flags like Action and Entity, but no list is populated
                // for it.
                item.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                item.Tag = new PropertyItem("Uri", BaseType.String, string.Empty);

                item = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Dismissed", false);

                // Dismissed is an enum combo over DismissedOptions; its tag is a Boolean
                // PropertyItem that starts at 0.
                item.PopulateEnum<DismissedOptions>();
                item.Flags = PropertyItemFlags.ItemHasComboButton;
                item.AutoComplete = true;
                item.DefaultValue = false.ToString();
                var itemDismissed = new PropertyItem("IsDismissed", BaseType.Boolean, 0);
                item.Tag = itemDismissed;

                category.Expanded = true;

                var modifiedCategory = pgStandard.AddCategory("Modified Details");

                item = modifiedCategory.AddChildItem(PropertyItemType.PropertyItemString, "Modified", string.Empty);
                // The date/time command id marks this row as a date-range picker. Its From and To
                // children start read-only and are unlocked only for a custom range.
                item.Id = RangeDateTimeCommand;
                item.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;

                {
                    var fromItem = item.AddChildItem(PropertyItemType.PropertyItemString, "From", string.Empty);

                    fromItem.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;
                    fromItem.ReadOnly = true;
                    fromItem.DefaultValue = string.Empty;
                    fromItem.Description = BaseType.DateTime.ToString();
                    fromItem.Tag = new PropertyItem("ModifiedFrom", BaseType.DateTime, string.Empty);

                    var toItem = item.AddChildItem(PropertyItemType.PropertyItemString, "To", string.Empty);

                    toItem.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;
                    toItem.ReadOnly = true;
                    toItem.DefaultValue = string.Empty;
                    toItem.Description = BaseType.DateTime.ToString();
                    toItem.Tag = new PropertyItem("ModifiedTo", BaseType.DateTime, string.Empty);
                }

                // The From and To children exist but the row cannot be expanded by the user. They
                // become usable when a custom range is chosen.
                item.Expandable = false;
                item.DefaultValue = string.Empty;
                // The parent row's tag, ModifiedRange, holds the range choice as text, while the
                // From and To children carry their own DateTime tags.
                item.Tag = new PropertyItem("ModifiedRange", BaseType.String, string.Empty);

                item = modifiedCategory.AddChildItem(PropertyItemType.PropertyItemString, "Modified by", string.Empty);

                // The user list comes from the security layer. Unlike the rows above, this row has
                // no ItemHasEdit flag, only a combo button.
                Security.PopulateSecurityList(item, SecurityType.Users);
                item.Flags = PropertyItemFlags.ItemHasComboButton;
                item.DefaultValue = string.Empty;
                item.Tag = new PropertyItem("User", BaseType.String, string.Empty);

                modifiedCategory.Expanded = true;

                pgStandard.LockRedraw = false;

                // The tree uses the same tag names as the grid so both modes produce matching
                // keys. The Modified range appears here as a single ModifiedFrom node, and
                // Modified by shares the User name with the grid row.
                var root = tvColumns.Nodes.Add("Notification Details");
                {
                    var n = root.Nodes.Add("Action", "Action");
                    n.Tag = new PropertyItem("Action", BaseType.String, string.Empty);

                    n = root.Nodes.Add("Entity", "Entity");
                    n.Tag = new PropertyItem("Entity", BaseType.String, string.Empty);

                    n = root.Nodes.Add("Uri", "Uri");
                    n.Tag = new PropertyItem("Uri", BaseType.String, string.Empty);

                    n = root.Nodes.Add("IsDismissed", "Dismissed");
                    n.Tag = new PropertyItem("IsDismissed", BaseType.Boolean, 0);

                    root.Expand();
                }

                root = tvColumns.Nodes.Add("Modified Details");
                {
                    var n = root.Nodes.Add("ModifiedFrom", "Modified on");
                    n.Tag = new PropertyItem("ModifiedFrom", BaseType.DateTime, string.Empty);

                    n = root.Nodes.Add("User", "Modified by");
                    n.Tag = new PropertyItem("User", BaseType.String, string.Empty);

                    root.Expand();
                }
            }

            SetViewMode();
            ResetSelection();
        }

        /// <summary>
        /// Builds property criteria for the entry selected in cmbBrowse. When nothing is selected
        /// or its Data is not positive, PropertyCriteria stays null and the method returns early,
        /// without setting SearchVersions or StrictMatch.
        /// </summary>
        private SearchCriteria GetTemplatePropertyOptions()
        {
            var result = new SearchCriteria(_Kind, _Advanced);

            if (cmbBrowse.SelectedItem != null)
            {
                var item = (ItemData)cmbBrowse.SelectedItem;

                if (Convert.ToInt32(item.Data) > 0)
                {
                    if (_Advanced)
                    {
                        // The selected entry's Tag text is passed as the first argument. The last
                        // argument is true for node-based advanced criteria and false for
                        // property-based standard criteria.
                        result.PropertyCriteria = new PropertySearchCriteria(item.Tag.ToString(), GetSelNodes(), _IsView, true);
                    }
                    else
                    {
                        result.PropertyCriteria = new PropertySearchCriteria(item.Tag.ToString(), GetSelProps(), _IsView, false);
                        // When the Effective range holds a preset or relative choice, the explicit
                        // $EffectiveFrom and $EffectiveTo dates are removed, so only the range
                        // value is searched. A custom range keeps both dates.
                        var asOf = result.PropertyCriteria.Properties.Find("$EffectiveRange");
                        if (asOf != null)
                        {
                            if (SeriesIndexer.IsPreset(asOf.Value) || SeriesIndexer.IsRelative(asOf.Value))
                            {
                                result.PropertyCriteria.Properties.Remove("$EffectiveFrom");
                                result.PropertyCriteria.Properties.Remove("$EffectiveTo");
                            }
                        }
                    }
                }
            }

            if (result.PropertyCriteria == null) return result;

            // Version searching is switched on for every template property search that reaches
            // this point.
            result.PropertyCriteria.SearchVersions = true;
            result.PropertyCriteria.StrictMatch = _Options.HasFlag(SearchOption.ExactMatch);
            return result;
        }

        /// <summary>
        /// Restores saved property criteria into rows built by ShowTemplatePropertyOptions or
        /// ShowTemplateViewOptions. Each grid row is matched to a saved property by its tag name,
        /// and a row with no saved value or an empty one keeps its current value. Null or empty
        /// Properties leaves the grid untouched.
        /// </summary>
        private void SetTemplatePropertyOptions(PropertySearchCriteria criteria)
        {
            if (_Advanced)
            {
                SetCriteriaNodes(criteria.Properties);
                return;
            }

            if (criteria.Properties == null || criteria.Properties.Count == 0) return;

            foreach (var pg in GetPropItems().Where(pg => pg.Tag is PropertyItem))
            {
                var itm = (PropertyItem)pg.Tag;
                var prop = criteria.Properties.Find(itm.Name);

                if (prop == null || prop.IsEmpty()) continue;

                itm.Value = prop.Value;

                // Enumeration values select the combo entry whose data equals the stored integer.
                // Any other type is assigned to the row as it is.
                switch (prop.Type)
                {
                    case BaseType.Enumeration:
                        pg.SelectItemByData(prop.ValueAsInteger);
                        break;
                    default:
                        pg.Value = prop.Value;
                        break;
                }
            }

            // After the loop, the custom-range state of Effective is restored when either saved
            // date is present. If the Effective row already holds a preset or relative choice, the
            // dates are left hidden. Otherwise the row is shown as Custom, its date children are
            // made editable and the row is expanded.
            if (!criteria.Properties.Contains("$EffectiveFrom") && !criteria.Properties.Contains("$EffectiveTo")) return;

            // The path is built from the category and row captions that AddEffectiveItems uses. If
            // either caption changes, the lookup returns null and this step quietly does nothing.
            var effectiveItem = pgStandard.Categories.FindItemByPath("Effective Details\\Effective");

            if (effectiveItem == null) return;
            var effectiveProperty = (PropertyItem)effectiveItem.Tag;
            if (SeriesIndexer.IsPreset(effectiveProperty.Value) || SeriesIndexer.IsRelative(effectiveProperty.Value)) return;

            effectiveItem.Value = "Custom";

            effectiveItem.Childs[1].ReadOnly = false;
            effectiveItem.Childs[2].ReadOnly = false;

            effectiveItem.Expanded = true;
        }

        /// <summary>
        /// Builds the editors for the template whose id is _SelItemId. cmbBrowse.Tag remembers the
        /// last id built, so the controls are rebuilt only when the id changes. With no positive
        /// id, the grid, the tree and lvQuery are all cleared.
        /// </summary>
        private void ShowTemplatePropertyOptions()
        {
            // The tag is set to ViewData every time, so a later switch back to notifications sees
            // a different kind and rebuilds those rows.
            pgStandard.Tag = SearchKind.ViewData;

            if (_SelItemId > 0)
            {
                if (Conversion.Val(cmbBrowse.Tag) != _SelItemId)
                {
                    cmbBrowse.Tag = _SelItemId;

                    pgStandard.Categories.Clear();
                    tvColumns.Nodes.Clear();

                    if (_Advanced)
                    {
                        var template = ((TypesManager)Data).Templates.FindChild(_SelItemId);

                        if (template != null)
                        {
                            var props = ((TypesManager)Data).Templates.GetDistinctProperties(template);

                            // A template with no distinct properties leaves both editors empty,
                            // including Effective Details.
                            if (props.Count > 0)
                            {
                                TreeNode root = tvColumns.Nodes.Add(template.Name);
                                root.Tag = template;

                                AddPropertyItems(root, props);

                                AddEffectiveItems(tvColumns.Nodes.Add("Effective Details"));
                            }
                        }
                    }
                    else
                    {
                        var template = ((TypesManager)Data).Templates.FindChild(_SelItemId);

                        if (template != null)
                        {
                            var props = ((TypesManager)Data).Templates.GetDistinctProperties(template);

                            if (props.Count > 0)
                            {
                                pgStandard.LockRedraw = true;

                                PropertyGridItem node = pgStandard.AddCategory(template.Name);
                                node.Tag = template;

                                AddPropertyItems(node, props);

                                AddEffectiveItems(pgStandard.AddCategory("Effective Details"));

                                pgStandard.LockRedraw = false;
                            }
                        }
                    }
                }
            }
            else
            {
                cmbBrowse.Tag = _SelItemId;

                pgStandard.Categories.Clear();
                tvColumns.Nodes.Clear();

                lvQuery.Items.Clear();
            }

            SetViewMode();
            ResetSelection();
        }

        /// <summary>
        /// Follows the same flow as ShowTemplatePropertyOptions, but looks up the selected id in
        /// TemplateViews and uses the view's own Properties list instead of collecting distinct
        /// template properties. A view that is missing or has no properties leaves both editors
        /// empty.
        /// </summary>
        private void ShowTemplateViewOptions()
        {
            pgStandard.Tag = SearchKind.ViewData;

            if (_SelItemId > 0)
            {
                if (Conversion.Val(cmbBrowse.Tag) != _SelItemId)
                {
                    cmbBrowse.Tag = _SelItemId;

                    pgStandard.Categories.Clear();
                    tvColumns.Nodes.Clear();

                    var view = ((TypesManager)Data).TemplateViews.Find(_SelItemId);

                    if (view != null && view.Properties.Count > 0)
                    {
                        if (_Advanced)
                        {
                            TreeNode root = tvColumns.Nodes.Add(view.Name);
                            root.Tag = view;

                            AddPropertyItems(root, view.Properties);

                            AddEffectiveItems(tvColumns.Nodes.Add("Effective Details"));
                        }
                        else
                        {
                            pgStandard.LockRedraw = true;

                            PropertyGridItem node = pgStandard.AddCategory(view.Name);
                            node.Tag = view;

                            AddPropertyItems(node, view.Properties);

                            AddEffectiveItems(pgStandard.AddCategory("Effective Details"));

                            pgStandard.LockRedraw = false;
                        }
                    }
                }
            }
            else
            {
                cmbBrowse.Tag = _SelItemId;

                pgStandard.Categories.Clear();
                tvColumns.Nodes.Clear();

                lvQuery.Items.Clear();
            }

            SetViewMode();
            ResetSelection();
        }

        /// <summary>
        /// Adds the grid rows shared by template and view searches: an Effective range row with
        /// read-only From and To children, plus Modified by and Modified reason. Every tag name
        /// starts with $, and these are the names that GetTemplatePropertyOptions and
        /// SetTemplatePropertyOptions look up. The Modified reason row gets no flags here, so it
        /// keeps the grid's defaults.
        /// </summary>
        private void AddEffectiveItems(PropertyGridItem parent)
        {
            var eff = parent.AddChildItem(PropertyItemType.PropertyItemString, "Effective", string.Empty);
            eff.Id = RangeDateTimeCommand;
            eff.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;

            {
                var fromItem = eff.AddChildItem(PropertyItemType.PropertyItemString, "From", string.Empty);

                fromItem.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;
                fromItem.ReadOnly = true;
                fromItem.DefaultValue = string.Empty;
                fromItem.Description = BaseType.DateTime.ToString();
                fromItem.Tag = new PropertyItem("$EffectiveFrom", BaseType.DateTime, string.Empty);

                var item = eff.AddChildItem(PropertyItemType.PropertyItemString, "To", string.Empty);

                item.Flags = PropertyItemFlags.ItemHasEdit | PropertyItemFlags.ItemHasComboButton;
                item.ReadOnly = true;
                item.DefaultValue = string.Empty;
                item.Description = BaseType.DateTime.ToString();
                item.Tag = new PropertyItem("$EffectiveTo", BaseType.DateTime, string.Empty);
            }

            eff.Expandable = false;
            eff.DefaultValue = string.Empty;
            eff.Tag = new PropertyItem("$EffectiveRange", BaseType.String, string.Empty);

            PropertyGridItem user = parent.AddChildItem(PropertyItemType.PropertyItemString, "Modified by", string.Empty);

            Security.PopulateSecurityList(user, SecurityType.Users);
            user.Flags = PropertyItemFlags.ItemHasComboButton;
            user.DefaultValue = string.Empty;
            user.Tag = new PropertyItem("$ModifiedBy", BaseType.String, string.Empty);

            var reason = parent.AddChildItem(PropertyItemType.PropertyItemString, "Modified reason", string.Empty);

            reason.DefaultValue = string.Empty;
            reason.Tag = new PropertyItem("$ModifiedReason", BaseType.String, string.Empty);

            parent.Expanded = true;
        }

        /// <summary>
        /// Adds the tree version of the shared rows. The Effective range becomes a single
        /// $EffectiveFrom node, so advanced criteria have no $EffectiveTo or $EffectiveRange entry.
        /// The method is static because it works only on the node it is given.
        /// </summary>
        private static void AddEffectiveItems(TreeNode parent)
        {
            var item = parent.Nodes.Add("$EffectiveFrom", "Effective on");
            item.Tag = new PropertyItem("$EffectiveFrom", BaseType.DateTime, string.Empty);

            item = parent.Nodes.Add("$ModifiedBy", "Modified by");
            item.Tag = new PropertyItem("$ModifiedBy", BaseType.String, string.Empty);

            item = parent.Nodes.Add("$ModifiedReason", "Modified reason");
            item.Tag = new PropertyItem("$ModifiedReason", BaseType.String, string.Empty);

            parent.Expand();
        }
    }

}
