/*
 * Drives the condition editor of the search options control. Selecting a field in tvColumns fills
 * cmbExpression with the values that fit the field's type and the search kind, and loads the
 * field's saved conditions into lvQuery, one row per line of the PropertyItem's Value text.
 * RemoveExp takes lines out of that same text while keeping the rows, the node's check state and
 * the delete commands in step. The expression combo's browse entry opens a group or template
 * picker. Edits are reported by setting _Changed and calling RaiseOnChange. For the audit trail,
 * both the tree and the property grid build a string autocomplete list from the top-level tag once
 * per PropertyItem and cache it in that item's Tag, while Ctrl+F5 in the grid resets its Tag and
 * writes the current criteria back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.WebSockets;
using Ixbetia.WinACL;
using AxXtremePropertyGrid;
using ObteTo.Gdm.Tools;
using System.Linq;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Extensibility
{
    public partial class SearchOptions : UserControl, IAppExt
    {
        // Data of the expression combo's fixed entries: the empty entry (the one a cancelled
        // picker goes back to), the "<Browse...>" entry that opens the picker, and the two
        // entries of a boolean field (group and template ids are above zero).
        private enum ExpressionType { Empty = 0, False = 0, True = 1, Dialog = -2 }

        #region event handlers
    
        /// <summary>
        /// Removes the selected condition, or all conditions, from the property bound to the node.
        /// It keeps lvQuery, the property value, the node check state and the delete commands
        /// consistent. Nothing is removed unless exactly one row is selected or deleteAll is set.
        /// </summary>
        private void RemoveExp(TreeNode node, PropertyItem item, bool deleteAll = false)
        {
            // A null item means the node has no condition text of its own, so the else branch at
            // the end only resets its check state and the delete commands.
            if (item != null)
            {
                // Removing the only remaining row is treated as removing everything, so the
                // property value is set to null rather than to an empty remainder.
                if (this.lvQuery.Items.Count == 1)
                {
                    // For example, with one row shown and none selected, deleteAll still becomes
                    // true, so that last condition is cleared even without a selection.
                    deleteAll = true;
                }

                // With two or more rows selected and deleteAll false, selectItem is false and
                // nothing is removed; only the check-state propagation and menu updates at the end
                // run.
                bool selectItem = lvQuery.SelectedItems.Count == 1 || deleteAll;
                if (lvQuery.Items.Count > 0 && selectItem)
                {
                    // Reaching this test means at least two rows with exactly one of them
                    // selected, since a lone row has already switched deleteAll on.
                    if (!deleteAll && lvQuery.Items.Count > 1 && lvQuery.SelectedItems.Count == 1)
                    {
                        // The selected row's index serves both for picking the next selection and
                        // for choosing the line to drop from item.Value.
                        ListViewItem selItem = this.lvQuery.SelectedItems[0];
                        // The row to select after the removal. Removing the first row selects the
                        // new first row at index 0. Removing the last row selects the one above
                        // it. Otherwise the row that moves up into the removed slot is selected.
                        // For example, removing row 2 of 4 selects the old row 3, which is now at
                        // index 2.
                        int curIdx = -1;
                        // Worked example with rows a, b, c: removing row 0 gives curIdx 0 and
                        // selects b, and removing row 2 gives curIdx 1 and also selects b.
                        if (selItem.Index == 0 && lvQuery.Items.Count > 1)
                        {
                            curIdx = 0;
                        }
                        else if (selItem.Index == lvQuery.Items.Count - 1 && lvQuery.Items.Count > 1)
                        {
                            curIdx = selItem.Index - 1;
                        }
                        else if (lvQuery.Items.Count > 1)
                        {
                            curIdx = selItem.Index;
                        }

                        // The condition text holds one condition per line, and lvQuery shows one
                        // row per line in the same order, so the selected row's index is also the
                        // line index to remove.
                        StringCollection values = new StringCollection(item.Value, new[] { "\r\n", "\r", "\n" }, SplitOptions.RemoveEmptyEntries);
                        // Both this split and the one that fills lvQuery in tvColumns_AfterSelect
                        // drop empty lines, which keeps row i aligned with line i. For example,
                        // Value "a\n\nb\nc" shows rows a, b, c, and removing row 1 leaves "a\nc",
                        // rejoined with "\n" whatever line endings it had before.
                        values.RemoveAt(selItem.Index);
                        // Leading whitespace is trimmed so that removing the first line does not
                        // leave the remaining text starting with a line break.
                        item.Value = Strings.LTrim(values.ToText("\n"));
                        // Removing the row shifts every later row up by one, which is why curIdx
                        // for a middle row equals the removed row's own index.
                        this.lvQuery.SelectedItems[0].Remove();

                        // With two or more rows, one of the three cases above always sets curIdx,
                        // so a row is selected again after every single-row removal.
                        if (curIdx > -1)
                        {
                            lvQuery.Items[curIdx].Selected = true;
                        }
                    }
                    else
                    {
                        // Clearing everything leaves Value null rather than an empty string, and
                        // tvColumns_AfterSelect then shows no rows for this node.
                        lvQuery.Items.Clear();
                        item.Value = null;
                        node.Checked = false;
                    }

                    // The node stays checked only while at least one condition remains. This also
                    // covers the single-row branch above.
                    node.Checked = lvQuery.Items.Count > 0;
                    // After a single removal a neighbouring row is selected, so delete stays
                    // enabled; after a full clear no row is selected and it turns off.
                    this.tsbDelete.Enabled = this.lvQuery.SelectedItems.Count == 1;
                    // Both lines run once per removal, whether one line or all lines went, so the
                    // owner sees exactly one change event.
                    _Changed = true;
                    RaiseOnChange(this, EventArgs.Empty);
                }
                else if (lvQuery.Items.Count > 0 && deleteAll)
                {
                    lvQuery.Items.Clear();
                    item.Value = null;
                    node.Checked = false;
                    this.tsbDelete.Enabled = false;
                    _Changed = true;
                    RaiseOnChange(this, EventArgs.Empty);
                }

                // The checked state is passed to child and parent nodes, so the tree reflects
                // whether any condition is set below or above this node.
                node.SetNodesCheckedState(node.Checked, DirectionMethod.UpDown);
                // The three menu entries copy tsbDelete's current state, so they enable and
                // disable together with the toolbar button.
                this.mnuReplace.Enabled = this.tsbDelete.Enabled;
                this.mnuDelete.Enabled = this.tsbDelete.Enabled;
                this.mnuDeleteAll.Enabled = this.tsbDelete.Enabled;
            }
            else
            {
                // Without a PropertyItem there is no text to edit: the node is unchecked, its
                // child nodes are handed to ResetNodes, and both delete commands are turned off.
                node.Checked = false;
                this.ResetNodes(node.Nodes);
                this.tsbDelete.Enabled = false;
                this.mnuDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the "&lt;Browse...&gt;" entry for group and template fields. It opens a picker
        /// and adds the chosen entry to the list if it is not already there. A change is raised
        /// only when a picker returns OK.
        /// </summary>
        private void cmbExpression_SelectedIndexChanged(object sender, EventArgs e)
        {
            // itemAdded records whether a picker returned OK; that is the only path that ends in
            // the change notification at the bottom.
            PropertyItem item = null;
            bool itemAdded = false;
            if (this.tvColumns.SelectedNode != null)
            {
                item = this.tvColumns.SelectedNode.Tag as PropertyItem;
            }

            // A field must be selected in the tree and an entry in the combo, otherwise there is
            // nothing to handle.
            if (item == null || cmbExpression.SelectedItem == null)
            {
                return;
            }

            // Only these three kinds have browse handling; for any other kind itemAdded stays
            // false and the method returns without a change event.
            switch (_Kind)
            {
                case SearchKind.Profiles:
                case SearchKind.DataPackages:
                case SearchKind.Datasets:
                    {
                        // Selecting items in the combo from inside the picker handling raises this
                        // event again. The flag makes those nested calls return early, so the
                        // dialog is not opened a second time.
                        if (_IsDlgShown)
                        {
                            return;
                        }

                        // The browse entry's data is -2 (ExpressionType.Dialog); choosing any
                        // other entry, including the empty one or a group added earlier, skips the
                        // pickers and raises no change here.
                        if (cmbExpression.GetSelData<int>(0) == (int)ExpressionType.Dialog)
                        {
                            // For a field other than GroupCode or TemplateCode the inner switch
                            // matches nothing, so the flag is set and cleared again without a
                            // picker being shown.
                            _IsDlgShown = true;
                            switch (item.Name)
                            {
                                case "GroupCode":
                                    {
                                        // Groups of every kind can be picked with the Local
                                        // option, and after OK the chosen group is read back from
                                        // Data.SelGroup.
                                        if (Data.ShowSelectGroup(GroupKind.All, SelectOption.Local, null) == DialogResult.OK)
                                        {
                                            // The lookup is by group id, so picking the same group
                                            // twice selects the existing entry instead of adding a
                                            // duplicate.
                                            if (cmbExpression.IndexOfData(Data.SelGroup.Id) == -1)
                                            {
                                                // The new entry goes before the last item, so
                                                // "<Browse...>" stays at the end of the list.
                                                cmbExpression.Items.Insert(cmbExpression.Items.Count - 1, new ItemData((Data.SelGroup).Name, (Data.SelGroup).Id, $"{Types.GroupTypes.GetCode((Data.SelGroup).TypeId)}/{ (Data.SelGroup).Code}"));
                                            }

                                            // The entry's data is the group id, and its third
                                            // value joins the group's type code and its code with
                                            // a slash, so type code T and code G give "T/G". The
                                            // selection then moves to that id.
                                            cmbExpression.SelectByData(Data.SelGroup.Id);
                                            // itemAdded is set whenever OK was pressed, even if
                                            // the group was already listed, so picking an existing
                                            // group still counts as a change.
                                            itemAdded = true;
                                        }
                                        else
                                        {
                                            // On cancel, the selection goes back to the entry
                                            // whose data is 0 and does not stay on "<Browse...>".
                                            cmbExpression.SelectByData(0);
                                        }

                                        break;
                                    }
                                case "TemplateCode":
                                    {
                                        // Templates follow the same steps as groups, except that
                                        // the entry's third value is the template code alone.
                                        if (Data.ShowSelectTemplate(null) == DialogResult.OK)
                                        {
                                            if (cmbExpression.IndexOfData(Data.SelTemplate.Id) == -1)
                                            {
                                                cmbExpression.Items.Insert(cmbExpression.Items.Count - 1, new ItemData(Data.SelTemplate.Name, Data.SelTemplate.Id, Data.SelTemplate.Code));
                                            }

                                            cmbExpression.SelectByData(Data.SelTemplate.Id);
                                            itemAdded = true;
                                        }
                                        else
                                        {
                                            cmbExpression.SelectByData(0);
                                        }

                                        break;
                                    }
                            }

                            // Clearing the flag lets the next user selection in the combo open a
                            // picker again.
                            _IsDlgShown = false;
                        }

                        break;
                    }
            }

            if (!itemAdded)
            {
                return;
            }

            _Changed = true;
            RaiseOnChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the editing controls for the newly selected field. It resets the combos and
        /// commands, fills the value list for the field's type and catalog, and then loads the
        /// field's existing conditions into lvQuery.
        /// </summary>
        private void tvColumns_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Category nodes and other nodes without a PropertyItem give null here and end in the
            // disabled branch at the bottom.
            PropertyItem item = e.Node.Tag as PropertyItem;
            this.lvQuery.Items.Clear();
            this.lvQuery.Groups.Clear();
            // Both combos go back to their first entry, so each field starts from the default
            // condition and operator whatever was chosen for the previous field.
            this.cmbCondition.SelectedIndex = 0;
            this.cmbOperator.SelectedIndex = 0;
            this.mnuReplace.Enabled = false;
            this.tsbDelete.Enabled = false;
            this.mnuDelete.Enabled = false;
            this.mnuDeleteAll.Enabled = false;
            // cmbExpression is reset to an empty, editable combo before the type switch; only the
            // cases below that want a fixed list change the style to DropDownList.
            this.cmbExpression.Text = string.Empty;
            this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDown;
            this.cmbExpression.DropDownWidth = cmbExpression.Width;
            // The list height is set back here on every selection because date fields shrink it
            // further down.
            this.cmbExpression.DropDownHeight = 106;
            this.cmbExpression.Items.Clear();
            // The Tag holds BaseType.None until a typed field is chosen, and that is the value it
            // keeps when the method ends in the disabled branch.
            this.cmbExpression.Tag = (int)BaseType.None;

            // Structure fields are grouped with untyped nodes: they fall to the disabled branch
            // and no conditions are loaded for them.
            if (item != null && item.Type != BaseType.Structure)
            {
                switch (item.Type)
                {
                    case BaseType.Boolean:
                        {
                            // A fixed list stops free text, so a boolean condition can only be the
                            // empty entry, False or True; the empty entry here uses data -1.
                            this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                            this.cmbExpression.Items.AddRange(
                                new object[]
                                    {
                                        new ItemData(string.Empty, -1), new ItemData("False", (int) ExpressionType.False),
                                        new ItemData("True", (int) ExpressionType.True)
                                    });
                        }
                        break;
                    default:
                        {
                            if (item.Type == BaseType.DateTime || item.Type == BaseType.DateTime)
                            {
                                // Date fields use a drop-down height of 1, so opening the combo
                                // shows no list, only the text area.
                                this.cmbExpression.DropDownHeight = 1;
                            }
                            else
                            {
                                // Outside the kinds and names matched below, a field keeps the
                                // editable combo with an empty list, so any value can be typed.
                                switch (this._Kind)
                                {
                                    case SearchKind.Profiles:
                                    case SearchKind.Datasets:
                                    case SearchKind.DataPackages:
                                        {
                                            // Each matched name gets a fixed list from the type,
                                            // quick or security catalogs; the catalog is chosen by
                                            // field name, not by field type.
                                            switch (item.Name)
                                            {
                                                case "SupplierCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateTypeList(cmbExpression, MetaType.DataSuppliers);
                                                        break;
                                                    }
                                                case "ContentCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateQuickList(cmbExpression, QuickType.DataContents);
                                                        break;
                                                    }
                                                case "DataPackageCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateTypeList(cmbExpression, MetaType.DataPackages);
                                                        break;
                                                    }
                                                case "DatasetPackageCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateQuickList(cmbExpression, QuickType.DatasetPackages);
                                                        break;
                                                    }
                                                case "LinkTypeCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateTypeList(cmbExpression, MetaType.LinkTypes);
                                                        break;
                                                    }
                                                case "Category":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateQuickList(cmbExpression, QuickType.Categories);
                                                        break;
                                                    }
                                                case "TypeCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateTypeList(cmbExpression, MetaType.ModelTypes);
                                                        break;
                                                    }
                                                case "ProfileTypeCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateTypeList(cmbExpression, MetaType.DataTypes);
                                                        break;
                                                    }
                                                case "Currency":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateQuickList(cmbExpression, QuickType.Currencies);
                                                        break;
                                                    }
                                                case "QuotingCalendarCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateTypeList(cmbExpression, MetaType.CalendarTypes);
                                                        break;
                                                    }
                                                case "RolloverCalendarCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        // Unlike QuotingCalendarCode, which lists every
                                                        // calendar type, this list holds only calendars of
                                                        // the Rollover base type.
                                                        Types.PopulateTypeList(cmbExpression, MetaType.CalendarTypes, CalendarBaseType.Rollover);
                                                        break;
                                                    }
                                                case "Unit":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateTypeList(cmbExpression, MetaType.Units);
                                                        break;
                                                    }
                                                case "TimeZone":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateQuickList(cmbExpression, QuickType.TimeZones);
                                                        break;
                                                    }
                                                case "VersionTypeId":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateQuickList(cmbExpression, QuickType.VersionTypes);
                                                        break;
                                                    }
                                                case "VersionResource":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        // VersionResource draws from the same VersionTypes
                                                        // quick list as VersionTypeId.
                                                        Types.PopulateQuickList(cmbExpression, QuickType.VersionTypes);
                                                        break;
                                                    }
                                                case "ModifiedBy":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Security.PopulateSecurityList(cmbExpression, SecurityType.Users);
                                                        break;
                                                    }
                                                case "IdentityTypeCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateTypeList(cmbExpression, MetaType.IdentityTypes);
                                                        break;
                                                    }
                                                case "GroupCode":
                                                case "TemplateCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        // These fields start with an empty entry and
                                                        // "<Browse...>". Real values are added through the
                                                        // picker in cmbExpression_SelectedIndexChanged.
                                                        cmbExpression.Items.AddRange(
                                                            new object[]
                                                                {
                                                                    new ItemData("", (int) ExpressionType.Empty), new ItemData("<Browse...>", (int) ExpressionType.Dialog)
                                                                });
                                                        break;
                                                    }
                                            }

                                            break;
                                        }
                                    case SearchKind.Files:
                                        {
                                            switch (item.Name)
                                            {
                                                case "CreatedBy":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Security.PopulateSecurityList(cmbExpression, SecurityType.Users);
                                                        break;
                                                    }
                                                case "IdentityTypeCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateTypeList(cmbExpression, MetaType.IdentityTypes);
                                                        break;
                                                    }
                                            }

                                            break;
                                        }
                                    case SearchKind.KeyRing:
                                        {
                                            switch (item.Name)
                                            {
                                                case "ModelTypeCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Types.PopulateTypeList(cmbExpression, MetaType.ModelTypes);
                                                        break;
                                                    }
                                                case "CreatedBy":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Security.PopulateSecurityList(cmbExpression, SecurityType.Users);
                                                        break;
                                                    }
                                            }

                                            break;
                                        }
                                    case SearchKind.Packages:
                                        {
                                            switch (item.Name)
                                            {
                                                case "User":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Security.PopulateSecurityList(cmbExpression, SecurityType.Users);
                                                        break;
                                                    }
                                            }

                                            break;
                                        }
                                    case SearchKind.Security:
                                        {
                                            switch (item.Name)
                                            {
                                                case "Uri":
                                                    {
                                                        // The Uri combo keeps the editable DropDown style,
                                                        // so a value that is not in the list can still be
                                                        // typed.
                                                        break;
                                                    }
                                                case "ActionCode":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Security.PopulateSecurityList(cmbExpression, SecurityType.AuditActionKinds);
                                                        break;
                                                    }
                                                case "User":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Security.PopulateSecurityList(cmbExpression, SecurityType.Users);
                                                        break;
                                                    }
                                            }

                                            break;
                                        }
                                    case SearchKind.Notifications:
                                        {
                                            switch (item.Name)
                                            {
                                                case "Action":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        // Actions are taken from the notification event
                                                        // catalog with duplicates removed ignoring case, so
                                                        // "Open" and "OPEN" give a single entry, and the
                                                        // result is sorted before filling the combo.
                                                        cmbExpression.Populate(Types.NotificationEvents.SelectDistinct(p => p.Action, StringComparer.OrdinalIgnoreCase).OrderBy(p => p), p => new ItemData(p));
                                                        break;
                                                    }
                                                case "Entity":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        cmbExpression.Populate(Types.NotificationEvents.SelectDistinct(p => p.Entity, StringComparer.OrdinalIgnoreCase).OrderBy(p => p), p => new ItemData(p));
                                                        break;
                                                    }
                                                case "Uri":
                                                    {
                                                        break;
                                                    }
                                                case "User":
                                                    {
                                                        this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                        Security.PopulateSecurityList(cmbExpression, SecurityType.Users);
                                                        break;
                                                    }
                                            }

                                            break;
                                        }
                                    case SearchKind.Auditing:
                                        {
                                            // A node whose parent has no tag is treated as a
                                            // shared audit field, not a property of an audited
                                            // object.
                                            if (e.Node.Parent != null && e.Node.Parent.Tag == null)
                                            {
                                                // Of the shared audit fields only $ModifiedBy gets a
                                                // list, the user list; any other shared field stays
                                                // free text.
                                                switch (item.Name)
                                                {
                                                    case "$ModifiedBy":
                                                        {
                                                            this.cmbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
                                                            Security.PopulateSecurityList(cmbExpression, SecurityType.Users);
                                                            break;
                                                        }
                                                }
                                            }
                                            else if (item.Type == BaseType.String || item.Type == BaseType.String)
                                            {
                                                // Contains the autocomplete string(s).
                                                using (new WaitCursor())
                                                {
                                                    // The autocomplete list is built once per property
                                                    // and cached in item.Tag. Later selections reuse it
                                                    // without recomputing.
                                                    if (item.Tag == null)
                                                    {
                                                        TreeNode node = e.Node;
                                                        // The autocomplete source is read from the root
                                                        // node's tag, so the walk climbs to the top of the
                                                        // tree.
                                                        while (node.Parent != null)
                                                        {
                                                            node = node.Parent;
                                                        }

                                                        // If the top node has no tag nothing is cached, so
                                                        // building the list is tried again the next time
                                                        // this field is selected.
                                                        if (node?.Tag != null)
                                                        {
                                                            // The list is cached on the PropertyItem, the same
                                                            // place pgStandard_SelectionChanged checks before
                                                            // building its own.
                                                            item.Tag = this.GetPropertyAutoCompleteList(node.Tag, item);
                                                        }
                                                    }

                                                    // The combo is refilled on every selection,
                                                    // including later ones that take the cached list and
                                                    // skip the build.
                                                    Types.PopulateList(cmbExpression, item.Tag as StringCollection);
                                                }
                                            }

                                            break;
                                        }
                                }
                            }

                            break;
                        }
                }

                // Groups were cleared at the top of the method, which makes this the only group
                // and lets the loop below use Groups[0].
                lvQuery.Groups.Add(new ListViewGroup(e.Node.Text));
                // The combo's Tag records the field type for the rest of the control. It stays
                // BaseType.None when no editable field is selected.
                this.cmbExpression.Tag = Convert.ToInt32(item.Type);
                // A field with no saved text, or only whitespace, gets no rows, and
                // lvQuery_SelectedIndexChanged is not called, so the delete commands keep the
                // disabled state set at the top.
                if (!string.IsNullOrWhiteSpace(item.Value))
                {
                    // Rows are collected here and added with a single AddRange call after the loop
                    // rather than one at a time.
                    List<ListViewItem> items = new List<ListViewItem>(50);
                    // Any line-ending style is accepted, and blank lines are skipped, so they
                    // produce no rows.
                    foreach (string itemValue in (item.Value ?? string.Empty).Split(new[] { "\r\n", "\r", "\n" },
                        StringSplitOptions.RemoveEmptyEntries))
                    {
                        string tooltip = string.Empty;
                        // The row shows the line as reformatted by ParseFragment; the stored text
                        // in item.Value is not changed by this.
                        ListViewItem objItem = lvQuery.CreateItem(null, ParseFragment(itemValue, item.Type));
                        // Every row goes into the single group created above, which carries the
                        // node's text.
                        objItem.Group = lvQuery.Groups[0];
                        // Only date conditions can get a tooltip; rows of every other type keep
                        // the empty tooltip.
                        switch (item.Type)
                        {
                            case BaseType.DateTime:
                                {
                                    // Tooltips are only given to date conditions that have a value
                                    // other than NULL. They show either the resolved preset range
                                    // or the resolved relative date.
                                    if (ParseFragment(itemValue, out string condition) && !string.IsNullOrEmpty(condition) && string.Compare("NULL", condition, StringComparison.OrdinalIgnoreCase) != 0)
                                    {
                                        if (SeriesIndexer.IsPreset(condition))
                                        {
                                            // GetRange turns the preset into its start and end,
                                            // and both are shown in the short date-time format
                                            // joined by " to ".
                                            SeriesIndexer.GetRange(SeriesIndexer.GetPreset(condition), out string dt1, out string dt2);
                                            tooltip = $"{CoreGlobals.FormatDateTime(dt1, GlobalSettings.ShortDateTimeFormat)} to {CoreGlobals.FormatDateTime(dt2, GlobalSettings.ShortDateTimeFormat)}";
                                        }
                                        else if (SeriesIndexer.IsRelative(condition))
                                        {
                                            // A failed parse is not checked here, so the tooltip
                                            // shows whatever date TryParse produced.
                                            RelativeRule.TryParse(condition, out DateTime dt);
                                            tooltip = CoreGlobals.FormatDateTime(dt, GlobalSettings.ShortDateTimeFormat);
                                        }
                                    }
                                    break;
                                }
                        }

                        objItem.ToolTipText = tooltip;
                        items.Add(objItem);
                    }

                    lvQuery.Items.AddRange(items.ToArray());

                    if (lvQuery.Items.Count > 0)
                    {
                        // Selecting the first row gives the delete and replace commands a row to
                        // act on right away.
                        lvQuery.Items[0].Selected = true;
                    }

                    // Called directly so the command states follow the row selected above.
                    lvQuery_SelectedIndexChanged(null, EventArgs.Empty);
                }

                // The editing controls are enabled for any typed field, with or without saved
                // conditions, so a first condition can be appended.
                this.cmbCondition.Enabled = true;
                this.cmbOperator.Enabled = true;
                this.cmbExpression.Enabled = true;
                this.tsbAppend.Enabled = true;
                this.mnuAppend.Enabled = true;
                return;
            }

            // Reached when the node has no PropertyItem or is a Structure; cmbExpression.Tag stays
            // BaseType.None.
            this.cmbCondition.Enabled = false;
            this.cmbOperator.Enabled = false;
            this.cmbExpression.Enabled = false;
            this.tsbAppend.Enabled = false;
            // Object or untyped nodes cannot take a condition, but a checked one can still be
            // cleared with delete.
            this.tsbDelete.Enabled = e.Node.Checked;
            this.mnuDelete.Enabled = this.tsbDelete.Enabled;
            this.mnuAppend.Enabled = false;
            this.mnuReplace.Enabled = false;
            this.mnuDeleteAll.Enabled = false;
        }
       
        /// <summary>
        /// Reformats a stored condition for display in the user's date or number format. The text
        /// is parsed with the default culture. The value is returned unchanged if it cannot be
        /// split, has an empty or NULL condition, or is a date that does not parse.
        /// </summary>
        private string ParseFragment(string value, BaseType type)
        {
            // The three-output overload splits the line into operation, spaces and condition; a
            // failed split, an empty condition or a NULL test, matched ignoring case, returns the
            // line as it came in.
            if (!ParseFragment(value, out string operation, out string spaces, out string condition) || string.IsNullOrEmpty(condition) ||
                string.Compare("NULL", condition, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return value;
            }

            // The condition is parsed with CoreGlobals.DefaultCulture but shown with the user's
            // short date-time format or FormatDouble, so the displayed text can differ from the
            // stored text.
            CultureInfo provider = CoreGlobals.DefaultCulture;
            switch (type)
            {
                case BaseType.DateTime:
                    {
                        // IsDate guards the parse, so any date condition it rejects comes back
                        // unchanged instead of reaching ParseDateTime.
                        if (Information.IsDate(condition))
                        {
                            // The rebuilt text puts single spaces around the spaces part; it is
                            // used only for display and is not written back to item.Value.
                            return $"{operation} {spaces} {CoreGlobals.FormatDateTime(CoreGlobals.ParseDateTime(condition, provider), GlobalSettings.ShortDateTimeFormat)}";
                        }

                        break;
                    }
                case BaseType.Currency:
                    {
                        // Currency conditions have no pre-check and go straight to ParseDouble,
                        // with an empty format string passed to FormatDouble.
                        return $"{operation} {spaces} {CoreGlobals.FormatDouble(CoreGlobals.ParseDouble(condition, provider), string.Empty)}";
                    }
            }

            // Every other type, and any date condition that failed IsDate, is shown as stored.
            return value;
        }

        /// <summary>
        /// Keyboard handler of pgStandard; it reacts only to F5 pressed with Ctrl held.
        /// </summary>
        private void pgStandard_KeyUpEvent(object sender, _DPropertyGridEvents_KeyUpEvent e)
        {
            // Only the Ctrl bit is tested, so Ctrl+Shift+F5 or Ctrl+Alt+F5 also match, since the
            // other modifier bits are not checked.
            if ((e.shift & 2) != 0 && (Keys)e.keyCode == Keys.F5) // the grid event's shift mask: 1 Shift, 2 Ctrl, 4 Alt
            {
                // Ctrl+F5 resets the grid's Tag to 0 and rebuilds the grid from the current
                // criteria.
                this.pgStandard.Tag = 0;
                // GetCriteria is evaluated before SetCriteriaOptions runs, so the values read from
                // the current grid are the ones written back after the reset.
                SetCriteriaOptions(GetCriteria());
            }
        }

        /// <summary>
        /// Grid counterpart of the audit branch in tvColumns_AfterSelect: on selecting a string
        /// property it builds the autocomplete list from the top-level grid item's tag, caches it
        /// in the PropertyItem's Tag and fills the selected grid item with it.
        /// </summary>
        private void pgStandard_SelectionChanged(object sender, _DPropertyGridEvents_SelectionChangedEvent e)
        {
            XtremePropertyGrid.PropertyGridItem objItem = e.item;
            // Categories and other items whose Tag holds no PropertyItem give null here and are
            // skipped.
            PropertyItem item = objItem.Tag as PropertyItem;
            // The handler returns early for items without a property, and for items whose parent
            // has no tag. This matches the tree rule in tvColumns_AfterSelect.
            if (item == null || (objItem.Parent != null && objItem.Parent.Tag == null))
            {
                return;
            }

            // The wait cursor is shown before the kind check, so it briefly appears even for kinds
            // that return at once.
            using (new WaitCursor())
            {
                // Autocomplete is only offered for the audit trail. The wait cursor is released on
                // return.
                if (this._Kind != SearchKind.Auditing)
                {
                    return;
                }

                // Only String properties get a list; dates and other types leave the grid item as
                // it is.
                switch (item.Type)
                {
                    case BaseType.String:
                        {
                            if (item.Tag == null)
                            {
                                // Contains the autocomplete string(s).
                                while (objItem.Parent != null)
                                {
                                    // objItem is moved up to the top-level item here, which is why
                                    // the list is later put into e.item rather than objItem.
                                    objItem = objItem.Parent;
                                }

                                if (objItem.Tag != null)
                                {
                                    // If the top-level item has no tag nothing is cached, and the
                                    // next selection of this property tries again.
                                    item.Tag = GetPropertyAutoCompleteList(objItem.Tag, item);
                                }
                            }

                            // The list is applied on every selection, so a cached list from an
                            // earlier build refills the grid item each time.
                            Types.PopulateList(e.item, item.Tag as StringCollection);
                            break;
                        }
                }
            }
        }

        #endregion
    }
}
