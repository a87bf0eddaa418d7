/*
 * A search options control that loads and returns search criteria for several search kinds:
 * models, catalogues, series, templates, model properties, groups, events, auditing and
 * notifications. SetCriteria records the kind and a few flags from the kind-specific criteria,
 * then SetCriteriaOptions fills the controls for that kind. GetCriteria commits the controls and
 * rebuilds criteria for the same kind. AppendExp turns the condition, operator and expression
 * combo boxes into a "condition operator value" fragment. It stores that fragment as one line of a
 * PropertyItem value and as a matching row in lvQuery. _Kind is shared by all these paths, so
 * SetCriteria must run before the others give kind-specific results.
 */
using Ixbetia;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    public partial class SearchOptions : UserControl, IAppExt
    {
        #region FIELDS

        private IdeAppExt _IdeApp;
        private bool _Initialized;
        private Pen _BorderPen;
        /// <summary>
        /// Chooses the branch taken in SetCriteria, GetCriteria, SetCriteriaOptions and, for
        /// non-typed fields, AppendExp; set only by SetCriteria in the code here.
        /// </summary>
        private SearchKind _Kind;
        /// <summary>
        /// Copied from the event criteria's Origin; only the Events kind sets it.
        /// </summary>
        private OriginKind _Origin;
        /// <summary>
        /// Copied from PropertyCriteria.IsView; only the ModelProperties kind sets it.
        /// </summary>
        private bool _IsView;
        /// <summary>
        /// Mirrors the Custom flag of whichever kind-specific criteria SetCriteria loads.
        /// </summary>
        private bool _Advanced;
        /// <summary>
        /// Cleared at the end of SetCriteria and set by AppendExp after each added or replaced
        /// fragment.
        /// </summary>
        private bool _Changed;
        /// <summary>
        /// Flag set whose StrictMatch bit SetCriteria sets or clears from the loaded criteria,
        /// leaving the other bits as they were.
        /// </summary>
        private SearchOption _Options;
        private bool _IsDlgShown;
        /// <summary>
        /// Splits a stored fragment into its condition, operator and value; built from SEARCH_FRAGMENT
        /// on first use (FragmentParser).
        /// </summary>
        private static System.Text.RegularExpressions.Regex _FragmentParser;

        #endregion FIELDS

        #region CONTROLS

        private IContainer components;
        internal Panel pnlStandard;
        internal Panel pnlAdvanced;
        internal Panel pnlBrowse;
        internal Panel pnlQuery;
        internal Label lblBrowse;
        internal Label Label2;
        internal Label Label3;
        internal Label Label4;
        internal Label Label5;
        internal Panel pnlAdvCmds;
        internal ToolStrip tsAdvanced;
        internal ColumnHeader chFragment;
        internal AxXtremePropertyGrid.AxPropertyGrid pgStandard;
        internal ComboBox cmbBrowse;
        /// <summary>
        /// Nodes are found by property name in SetCriteriaNodes, and each node's Tag is expected to
        /// hold the PropertyItem that receives the fragments.
        /// </summary>
        internal TreeView tvColumns;
        /// <summary>
        /// cmbCondition, cmbOperator and cmbExpression supply the three parts of each fragment
        /// built by AppendExp.
        /// </summary>
        internal ComboBox cmbCondition;
        internal ComboBox cmbOperator;
        internal ComboBox cmbExpression;
        internal ToolStripSplitButton tsbAppend;
        internal ToolStripMenuItem mnuAppend;
        internal ToolStripMenuItem mnuReplace;
        /// <summary>
        /// Each row mirrors one newline-separated line of the current PropertyItem value, in the
        /// same order, so row Index doubles as the line index when a fragment is replaced.
        /// </summary>
        internal ListView lvQuery;
        internal ToolStripSplitButton tsbDelete;
        internal ToolStripMenuItem mnuDelete;
        internal ToolStripMenuItem mnuDeleteAll;

        #endregion CONTROLS

        #region EVENTS

        /// <summary>
        /// Holds EventHandler delegates; AppendExp signals a change through RaiseOnChange after
        /// each edit.
        /// </summary>
        private List<EventHandler> e_OnChange = new List<EventHandler>();

        #endregion EVENTS

        /// <summary>
        /// Each typed overload wraps its argument in a SearchCriteria and hands it to
        /// SetCriteria(SearchCriteria), which does all the work.
        /// </summary>
        public void SetCriteria(SearchKind kind)
        {
            SetCriteria(new SearchCriteria(kind));
        }

        public void SetCriteria(SearchKind kind, bool custom)
        {
            SetCriteria(new SearchCriteria(kind, custom));
        }

        public void SetCriteria(ModelSearchCriteria criteria)
        {
            SetCriteria(new SearchCriteria(criteria));
        }

        public void SetCriteria(GroupSearchCriteria criteria)
        {
            SetCriteria(new SearchCriteria(criteria));
        }

        public void SetCriteria(EventSearchCriteria criteria)
        {
            SetCriteria(new SearchCriteria(criteria));
        }

        public void SetCriteria(TemplateSearchCriteria criteria)
        {
            SetCriteria(new SearchCriteria(criteria));
        }

        public void SetCriteria(PropertySearchCriteria criteria)
        {
            SetCriteria(new SearchCriteria(criteria));
        }

        public void SetCriteria(AuditSearchCriteria criteria)
        {
            SetCriteria(new SearchCriteria(criteria));
        }

        public void SetCriteria(NotificationSearchCriteria criteria)
        {
            SetCriteria(new SearchCriteria(criteria));
        }

        public void SetCriteria(SearchCriteria criteria)
        {
            // Runs before any flag is set, so the StrictMatch updates below apply to the state
            // ResetOptions leaves.
            ResetOptions();
            // A null argument is treated as a default Models search.
            if (criteria == null)
                criteria = new SearchCriteria(SearchKind.Models);
            _Kind = criteria.Kind;
            // Each case creates a default kind-specific criteria object when one is missing, which
            // mutates the caller's object, so later reads of Custom and StrictMatch and
            // SetCriteriaOptions never see null.
            switch (_Kind)
            {
                case SearchKind.Models:
                case SearchKind.Catalogues:
                case SearchKind.Series:
                    if (criteria.ModelCriteria == null)
                        criteria.ModelCriteria = new ModelSearchCriteria();
                    _Advanced = criteria.ModelCriteria.Custom;
                    // With StrictMatch true, OR sets the bit; with false, AND with the complement
                    // clears it; other bits are untouched either way.
                    _Options = criteria.ModelCriteria.StrictMatch ? _Options | SearchOption.StrictMatch : _Options & ~SearchOption.StrictMatch;
                    break;

                case SearchKind.Templates:
                    if (criteria.TemplateCriteria == null)
                        criteria.TemplateCriteria = new TemplateSearchCriteria();
                    _Advanced = criteria.TemplateCriteria.Custom;
                    _Options = criteria.TemplateCriteria.StrictMatch ? _Options | SearchOption.StrictMatch : _Options & ~SearchOption.StrictMatch;
                    break;

                case SearchKind.ModelProperties:
                    if (criteria.PropertyCriteria == null)
                        criteria.PropertyCriteria = new PropertySearchCriteria();
                    _Advanced = criteria.PropertyCriteria.Custom;
                    _IsView = criteria.PropertyCriteria.IsView;
                    _Options = criteria.PropertyCriteria.StrictMatch ? _Options | SearchOption.StrictMatch : _Options & ~SearchOption.StrictMatch;
                    break;

                case SearchKind.Groups:
                    if (criteria.GroupCriteria == null)
                        criteria.GroupCriteria = new GroupSearchCriteria();
                    _Advanced = criteria.GroupCriteria.Custom;
                    _Options = criteria.GroupCriteria.StrictMatch ? _Options | SearchOption.StrictMatch : _Options & ~SearchOption.StrictMatch;
                    break;

                case SearchKind.Events:
                    if (criteria.EventCriteria == null)
                        criteria.EventCriteria = new EventSearchCriteria();
                    _Advanced = criteria.EventCriteria.Custom;
                    _Origin = criteria.EventCriteria.Origin;
                    _Options = criteria.EventCriteria.StrictMatch ? _Options | SearchOption.StrictMatch : _Options & ~SearchOption.StrictMatch;
                    break;

                case SearchKind.Auditing:
                    if (criteria.AuditCriteria == null)
                        criteria.AuditCriteria = new AuditSearchCriteria();
                    _Advanced = criteria.AuditCriteria.Custom;
                    _Options = criteria.AuditCriteria.StrictMatch ? _Options | SearchOption.StrictMatch : _Options & ~SearchOption.StrictMatch;
                    break;

                case SearchKind.Notifications:
                    if (criteria.NotificationCriteria == null)
                        criteria.NotificationCriteria = new NotificationSearchCriteria();
                    _Advanced = criteria.NotificationCriteria.Custom;
                    _Options = criteria.NotificationCriteria.StrictMatch ? _Options | SearchOption.StrictMatch : _Options & ~SearchOption.StrictMatch;
                    break;
            }
            // Must follow the switch because SetCriteriaOptions branches on the _Kind set above.
            SetCriteriaOptions(criteria);
            // Cleared after everything above runs, so a freshly loaded control reports no change.
            _Changed = false;
        }

        /// <summary>
        /// Commits the controls first, then builds criteria from them for the current _Kind;
        /// ModelProperties goes through GetTemplatePropertyOptions, and an unrecognised kind
        /// returns a new empty SearchCriteria.
        /// </summary>
        public SearchCriteria GetCriteria()
        {
            Commit();
            switch (_Kind)
            {
                case SearchKind.Models:
                case SearchKind.Catalogues:
                case SearchKind.Series:
                    return GetModelOptions();

                case SearchKind.Templates:
                    return GetTemplateOptions();

                case SearchKind.ModelProperties:
                    return GetTemplatePropertyOptions();

                case SearchKind.Groups:
                    return GetGroupOptions();

                case SearchKind.Events:
                    return GetEventOptions();

                case SearchKind.Auditing:
                    return GetAuditOptions();

                case SearchKind.Notifications:
                    return GetNotificationOptions();

                default:
                    return new SearchCriteria();
            }
        }

        /// <summary>
        /// Calls Reset first, and when not Connected stops there without showing or loading any
        /// kind-specific options.
        /// </summary>
        private void SetCriteriaOptions(SearchCriteria criteria)
        {
            Reset();
            if (!Connected)
                return;
            switch (_Kind)
            {
                case SearchKind.Models:
                case SearchKind.Catalogues:
                case SearchKind.Series:
                    ShowModelOptions();
                    SetModelOptions(criteria.ModelCriteria);
                    break;

                case SearchKind.Templates:
                    ShowTemplateOptions();
                    SetTemplateOptions(criteria.TemplateCriteria);
                    break;

                case SearchKind.ModelProperties:
                    // Unlike the other kinds, nothing is shown or loaded unless TemplateCode is
                    // non-blank and the template or view is actually found; otherwise the case
                    // does nothing.
                    var propertyCriteria = criteria.PropertyCriteria;
                    if (!string.IsNullOrWhiteSpace(propertyCriteria?.TemplateCode))
                    {
                        TemplateView template;
                        if (propertyCriteria.IsView)
                        {
                            // A view is looked up in TemplateViews and displayed by its Name.
                            template = Types.TemplateViews.Find(propertyCriteria.TemplateCode);
                            if (template != null)
                            {
                                // Needs cmbBrowse to already hold at least one item so that Count
                                // - 1 is a valid index; the new entry lands just before the last
                                // item, its text is shortened with a path ellipsis to fit the
                                // combo, and it carries the Id and Code.
                                cmbBrowse.Items.Insert(cmbBrowse.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbBrowse, template.Name, TextFormatFlags.PathEllipsis), template.Id, template.Code));
                                cmbBrowse.SelectByData(template.Id);
                                SetTemplatePropertyOptions(propertyCriteria);
                            }
                        }
                        else
                        {
                            // A plain template is found as a child in Templates and displayed by
                            // its full path rather than its name.
                            var t = Types.Templates.FindChild(propertyCriteria.TemplateCode);
                            if (t != null)
                            {
                                string fullPath = Types.Templates.GetFullPath(propertyCriteria.TemplateCode);

                                cmbBrowse.Items.Insert(cmbBrowse.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbBrowse, fullPath, TextFormatFlags.PathEllipsis), t.Id, t.Code));
                                cmbBrowse.SelectByData(t.Id);
                                SetTemplatePropertyOptions(propertyCriteria);
                            }
                        }
                    }
                    break;

                case SearchKind.Groups:
                    ShowGroupOptions();
                    SetGroupOptions(criteria.GroupCriteria);
                    break;

                case SearchKind.Events:
                    ShowEventOptions();
                    SetEventOptions(criteria.EventCriteria);
                    break;

                case SearchKind.Auditing:
                    ShowAuditOptions();
                    SetAuditOptions(criteria.AuditCriteria);
                    break;

                case SearchKind.Notifications:
                    ShowNotificationOptions();
                    SetNotificationOptions(criteria.NotificationCriteria);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Copies stored property values onto the matching tree nodes, then refreshes the delete
        /// buttons from the selected node; a null collection changes nothing.
        /// </summary>
        private void SetCriteriaNodes(PropertyItems criteria)
        {
            if (criteria == null)
                return;
            foreach (var prop in criteria)
            {
                // The search covers all levels, and only a unique match is used; zero or several
                // nodes with the same name are skipped.
                var nodes = tvColumns.Nodes.Find(prop.Name, true);
                if (nodes.Length == 1)
                {
                    var node = nodes[0];
                    var item = node.Tag as PropertyItem;
                    // A value is applied only when the node's PropertyItem has the same type and
                    // the stored property is not empty; the node is then checked along with its
                    // related nodes.
                    if (item != null && item.Type == prop.Type && !prop.IsEmpty())
                    {
                        item.Value = prop.Value;
                        node.Checked = true;
                        node.SetNodesCheckedState(true, DirectionMethod.All);
                    }
                }
            }
            // With no selected node, the button states are left as they were.
            if (tvColumns.SelectedNode == null)
                return;
            // Delete follows the selected node's check state, while Delete All is enabled only for
            // a node without children.
            tsbDelete.Enabled = tvColumns.SelectedNode.Checked;
            mnuDelete.Enabled = tsbDelete.Enabled;
            mnuDeleteAll.Enabled = tvColumns.SelectedNode.Nodes.Count == 0;
        }

        /// <summary>
        /// Builds the fragment from the format "{0} {1} {2}"; for example, condition "Name",
        /// operator "=" and expression "Abc" give "Name = Abc". On any rejected input the method
        /// returns before touching the item, the list or _Changed.
        /// </summary>
        private void AppendExp(TreeNode node, PropertyItem item, bool swap = false)
        {
            var expression = cmbExpression.Text.Trim();
            var infoToolTip = string.Empty;
            // The fragment carries this returned value instead of the typed text in drop-down-list
            // mode, for Numeric fields and for code lookups.
            var index = cmbExpression.GetDataByItem(expression, true, 0);
            var op = cmbOperator.Text;
            var condition = cmbCondition.Text;
            var s = "{0} {1} {2}";

            // Wrapping the operator in pipes matches whole entries only; for example, op "NULL"
            // becomes "|NULL|", which does not occur in the list. IS NULL becomes "= NULL" and IS
            // NOT NULL becomes "<> NULL", whatever the field type.
            if (Strings.InStr("|IS NULL|IS NOT NULL|", "|" + op + "|", false) > 0)
            {
                switch (op)
                {
                    case "IS NULL": s = string.Format(s, condition, "=", "NULL"); break;
                    case "IS NOT NULL": s = string.Format(s, condition, "<>", "NULL"); break;
                }
            }
            else
            {
                switch (item.Type)
                {
                    case BaseType.String:
                        // Strings.InStr("LIKE", op) is nonzero whenever op is a substring of
                        // "LIKE", so partial operator text contained in it is refused for string
                        // fields here, while LIKE itself is accepted.
                        if (Strings.InStr("LIKE", op, false) == 0 || string.Equals(op, "LIKE", StringComparison.OrdinalIgnoreCase))
                        {
                            // In drop-down-list mode the fragment stores the index, not the
                            // displayed text.
                            if (cmbExpression.DropDownStyle == ComboBoxStyle.DropDownList)
                            {
                                s = string.Format(s, condition, op, index);
                            }
                            else if (Information.IsNumeric(expression))
                            {
                                // Numeric text is parsed and written back in
                                // CoreGlobals.DefaultCulture, so the stored number uses that
                                // culture's format.
                                s = string.Format(s, condition, op, double.Parse(expression).ToString(CoreGlobals.DefaultCulture));
                            }
                            else if (expression.Length > 0)
                            {
                                s = string.Format(s, condition, op, expression);
                            }
                            else
                            {
                                // An empty entry adds nothing; the text is selected so the user
                                // can retype it.
                                cmbExpression.Select();
                                cmbExpression.SelectAll();
                                return;
                            }
                        }
                        else
                        {
                            // The rejection message is built from the operator and the field type;
                            // focus returns to the operator box and nothing is added.
                            TaskDialog.Show(ResModule.LoadResString(102, op, item.Type.ToString()));
                            cmbOperator.Select();
                            return;
                        }
                        break;

                    case BaseType.Numeric:
                        // Numeric fields accept only = and <>, and always store the index rather
                        // than the text.
                        if (Strings.InStr("|=|<>|", "|" + op + "|", false) > 0)
                        {
                            s = string.Format(s, condition, op, index);
                        }
                        else
                        {
                            TaskDialog.Show(ResModule.LoadResString(102, op, item.Type.ToString()));
                            cmbOperator.Select();
                            return;
                        }
                        break;

                    case BaseType.DateTime:
                        // Any operator that is contained in "LIKE" is refused for dates.
                        if (Strings.InStr("LIKE", op, false) == 0)
                        {
                            // Three date forms are accepted: a parseable date, normalised to
                            // DefaultCulture; a preset name, kept as text; and a relative rule,
                            // kept as text. Anything else selects the entry for retyping and adds
                            // nothing.
                            if (Information.IsDate(expression))
                            {
                                s = string.Format(s, condition, op, DateTime.Parse(expression).ToString(CoreGlobals.DefaultCulture));
                            }
                            else if (SeriesIndexer.IsPreset(expression))
                            {
                                s = string.Format(s, condition, op, expression);

                                // The tooltip shows the preset's resolved range as "start to end"
                                // in the short date-time format.
                                SeriesIndexer.GetRange(SeriesIndexer.GetPreset(expression), out string start, out string end);
                                infoToolTip = $"{CoreGlobals.FormatDateTime(start, GlobalSettings.ShortDateTimeFormat)} to {CoreGlobals.FormatDateTime(end, GlobalSettings.ShortDateTimeFormat)}";
                            }
                            else if (SeriesIndexer.IsRelative(expression))
                            {
                                s = string.Format(s, condition, op, expression);
                                // The tooltip shows the date that RelativeRule.TryParse resolves
                                // for the rule text.
                                RelativeRule.TryParse(expression, out DateTime date);
                                infoToolTip = CoreGlobals.FormatDateTime(date, GlobalSettings.ShortDateTimeFormat);
                            }
                            else
                            {
                                cmbExpression.Select();
                                cmbExpression.SelectAll();
                                return;
                            }
                        }
                        else
                        {
                            TaskDialog.Show(ResModule.LoadResString(102, op, item.Type.ToString()));
                            cmbOperator.Select();
                            return;
                        }
                        break;

                    default:
                        // Other types accept =, <> or LIKE; the stored value then depends on _Kind
                        // and the field name.
                        if (Strings.InStr("|=|<>|LIKE|", "|" + op + "|", false) > 0)
                        {
                            switch (_Kind)
                            {
                                case SearchKind.Models:
                                case SearchKind.Catalogues:
                                case SearchKind.Series:
                                    switch (item.Name)
                                    {
                                        // Code fields turn the list index into a code through the
                                        // matching Types lookup; for example, a SupplierCode index
                                        // becomes Types.DataSuppliers.GetCode(index).
                                        case "SupplierCode": s = string.Format(s, condition, op, Types.DataSuppliers.GetCode(index)); break;
                                        case "ContentCode": s = string.Format(s, condition, op, Types.DataSuppliers.GetContentCode(index)); break;
                                        case "DataPackageCode": s = string.Format(s, condition, op, Types.DataPackages.GetCode(index)); break;
                                        case "DatasetPackageCode": s = string.Format(s, condition, op, Types.DataPackages.GetDatasetPackageCode(index)); break;
                                        case "LinkTypeCode": s = string.Format(s, condition, op, Types.LinkTypes.GetCode(index)); break;
                                        case "Category": s = string.Format(s, condition, op, Types.Categories.GetCode(index)); break;

                                        case "TypeCode": s = string.Format(s, condition, op, Types.ModelTypes.GetCode(index)); break;
                                        case "ProfileTypeCode": s = string.Format(s, condition, op, Types.DataTypes.GetCode(index)); break;

                                        case "QuotingCalendarCode":
                                        case "RolloverCalendarCode": s = string.Format(s, condition, op, Types.CalendarTypes.GetCode(index)); break;

                                        case "Unit": s = string.Format(s, condition, op, Types.Units.GetCode(index)); break;

                                        case "TimeZone": s = string.Format(s, condition, op, ObteTo.Gdm.Base.TimeZone.GetCode(index)); break;

                                        case "IdentityTypeCode": s = string.Format(s, condition, op, Types.IdentityTypes.GetCode(index)); break;

                                        case "GroupCode":
                                        // Group and template codes come from the Tag of the
                                        // selected ItemData, falling back to the typed text when
                                        // nothing is selected.
                                        case "TemplateCode": s = string.Format(s, condition, op, cmbExpression.SelectedItem != null ? ((ItemData)cmbExpression.SelectedItem).Tag : expression); break;

                                        default: s = string.Format(s, condition, op, expression); break;
                                    }
                                    break;

                                case SearchKind.Groups:
                                    switch (item.Name)
                                    {
                                        case "TypeCode": s = string.Format(s, condition, op, Types.GroupTypes.GetCode(index)); break;

                                        case "IdentityTypeCode": s = string.Format(s, condition, op, Types.IdentityTypes.GetCode(index)); break;

                                        default: s = string.Format(s, condition, op, expression); break;
                                    }
                                    break;

                                case SearchKind.Templates:
                                    switch (item.Name)
                                    {
                                        case "ModelTypeCode": s = string.Format(s, condition, op, Types.ModelTypes.GetCode(index)); break;

                                        default: s = string.Format(s, condition, op, expression); break;
                                    }
                                    break;

                                case SearchKind.Events:
                                    switch (item.Name)
                                    {
                                        case "TypeCode": s = string.Format(s, condition, op, Types.EventStatusTypes.GetCode(index)); break;

                                        default: s = string.Format(s, condition, op, expression); break;
                                    }
                                    break;

                                case SearchKind.Auditing:
                                    // Auditing and notification fields always store the typed text
                                    // unchanged.
                                    s = string.Format(s, condition, op, expression);
                                    break;

                                case SearchKind.Notifications:
                                    s = string.Format(s, condition, op, expression);
                                    break;

                                default:
                                    s = string.Format(s, condition, op, expression);
                                    break;
                            }
                        }
                        else
                        {
                            TaskDialog.Show(ResModule.LoadResString(102, op, item.Type.ToString()));
                            cmbOperator.Select();
                            return;
                        }
                        break;
                }
            }
            // Replace mode needs exactly one selected row; otherwise a swap request falls through
            // to appending.
            if (swap && lvQuery.SelectedItems.Count == 1)
            {
                var sItem = lvQuery.SelectedItems[0];
                // The selected row's index picks the line to overwrite; for example, value "A =
                // 1\nB = 2" with row 1 selected and s "B = 3" becomes "A = 1\nB = 3".
                var sArr = new StringCollection(item.Value, "\n");
                sArr[sItem.Index] = s;
                item.Value = sArr.ToText("\n");
                sItem.Text = ParseFragment(s, item.Type);
                sItem.ToolTipText = infoToolTip;
            }
            else
            {
                // A blank value is replaced by the fragment, and a value that already ends in a
                // newline takes the fragment directly; otherwise a newline is inserted, so "A = 1"
                // plus "B = 2" gives "A = 1\nB = 2".
                if (string.IsNullOrWhiteSpace(item.Value))
                    item.Value = s;
                else if (string.CompareOrdinal(Strings.Right(item.Value, 1), "\n") == 0)
                    item.Value += s;
                else
                    item.Value += "\n" + s;

                // Appending checks the node and its related nodes, then adds a selected row to the
                // first list group and enables both delete commands.
                node.Checked = true;
                node.SetNodesCheckedState(true, DirectionMethod.All);
                // The row shows the ParseFragment rendering of the fragment for the field type,
                // not the raw stored text.
                var s_item = lvQuery.Items.Add(ParseFragment(s, item.Type));
                s_item.Group = lvQuery.Groups[0];
                s_item.ToolTipText = infoToolTip;
                s_item.Selected = true;
                tsbDelete.Enabled = true;
                mnuDelete.Enabled = true;
                mnuDeleteAll.Enabled = true;
            }
            // Clears the selection for the next entry; an editable combo also has its text
            // cleared, while a drop-down list's text follows the cleared selection.
            cmbExpression.SelectedIndex = -1;
            if (cmbExpression.DropDownStyle != ComboBoxStyle.DropDownList)
                cmbExpression.Text = string.Empty;
            // Marks the control as edited and raises the change notification once per added or
            // replaced fragment.
            _Changed = true;
            RaiseOnChange(this, EventArgs.Empty);
        }
    }
}
