/*
 * Builds and reads the template part of the search options control. ShowTemplateOptions fills the
 * pgStandard property grid with fixed template fields and the tvColumns tree with matching column
 * nodes, but only when the grid is not already set up for templates. The AddPropertyItems
 * overloads add a template's own properties to either control, recursing into structures.
 * GetTemplateOptions turns the user's selections into a SearchCriteria, and SetTemplateOptions
 * writes a TemplateSearchCriteria back into the grid. In both, the name of the PropertyItem stored
 * in each row's Tag decides which criteria field is used.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
public partial class SearchOptions : UserControl, IAppExt {
        #region Declarations

        /// <summary>
        /// Three-valued option: All sits beside the two boolean states.
        /// </summary>
        private enum DismissedOptions
        {
            False,
            True,
            All
        }

        #endregion

        #region Helper subs

        /// <summary>
        /// Adds one grid row under parent for each template property that passes the filter, and
        /// picks the row's editor from its BaseType. Each row's Tag holds a new PropertyItem with
        /// the property name, type and an empty value; GetTemplateOptions and SetTemplateOptions
        /// later read that Tag. Structure properties recurse, so nested properties appear as nested
        /// rows.
        /// </summary>
        private void AddPropertyItems(XtremePropertyGrid.PropertyGridItem parent, ObteTo.Gdm.API.TemplateProperties properties)
        {
            // Accessor types, Document and static types never get a row; the tree overload below
            // uses the same filter.
            foreach (var p in properties.Where((tp) => {return !tp.BaseType.IsAccessor() && tp.BaseType != BaseType.Document && !tp.BaseType.IsStatic();}))
            {
                var pi = new ObteTo.Gdm.Base.PropertyItem(p.Name, p.BaseType, string.Empty);
                switch (p.BaseType)
                {
                    case BaseType.DateTime:
                        {
                            var item = parent.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, p.DisplayName, string.Empty);
                            // Date rows get RangeDateTimeCommand as their Id, the same Id that the
                            // fixed Modified row gets in ShowTemplateOptions.
                            item.Id = RangeDateTimeCommand;
                            item.Flags = (XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton);
                            item.DefaultValue = string.Empty;
                            item.Tag = pi;
                            break;
                        }

                    case BaseType.Boolean:
                        {
                            var item = parent.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, p.DisplayName, string.Empty);
                            item.Flags = (XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton);
                            item.AutoComplete = true;
                            // The combo offers a blank, False and True with values -1, 0 and 1;
                            // the blank comes first so the filter can be left unset.
                            item.Constraints.Add(string.Empty, -1);
                            item.Constraints.Add(bool.FalseString, 0);
                            item.Constraints.Add(bool.TrueString, 1);
                            item.DefaultValue = string.Empty;
                            item.Tag = pi;
                            break;
                        }

                    case BaseType.Structure:
                        {
                            // A structure with no child properties gets no row at all.
                            if (p.ChildProperties.Count > 0)
                            {
                                var item = parent.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, p.DisplayName, string.Empty);
                                // The children are added under this row before its own flags are
                                // set, so the recursion builds the whole subtree first.
                                this.AddPropertyItems(item, p.ChildProperties);
                                // With flags cleared the structure row has no edit box or combo
                                // button and acts only as a heading. Expanded with Expandable off
                                // keeps its children always shown.
                                item.Flags = 0;
                                item.DefaultValue = string.Empty;
                                item.Tag = pi;
                                item.Expanded = true;
                                item.Expandable = false;
                            }

                            break;
                        }
                    case BaseType.String:
                    case BaseType.Numeric:
                        {
                            var item = parent.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, p.DisplayName, string.Empty);
                            item.Flags = (XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton);
                            item.ConstraintEdit = false;
                            item.AutoComplete = true;
                            // Only numeric properties with a non-blank default get a choice list:
                            // a blank and the trimmed default. For example, a default of " 10 "
                            // gives the choices "" and "10".
                            if (p.BaseType == BaseType.Numeric && Strings.Trim(p.DefaultValue).Length > 0)
                            {
                                item.Constraints.Add(string.Empty, -1);
                                item.Constraints.Add(Strings.Trim(p.DefaultValue), 0);
                            }

                            item.DefaultValue = string.Empty;
                            item.Tag = pi;
                            break;
                        }

                    // Any other type gets a plain row with no edit or combo flags.
                    default:
                        {
                            var item = parent.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, p.DisplayName, string.Empty);
                            item.DefaultValue = string.Empty;
                            item.Tag = pi;
                            break;
                        }
                }
            }

            // The parent is expanded after all of its children have been added.
            parent.Expanded = true;
        }

        /// <summary>
        /// Tree version of the method above. Each node is keyed by the property name and shows the
        /// display name, so nodes can be found by name later. Unlike the grid version, a structure
        /// with no children still gets a node; it just has no subtree.
        /// </summary>
        private static void AddPropertyItems(TreeNode parent, TemplateProperties properties)
        {
            foreach (var p in properties.Where((tp) => {return !tp.BaseType.IsAccessor() && tp.BaseType != BaseType.Document && !tp.BaseType.IsStatic();}))
            {
                var pi = new ObteTo.Gdm.Base.PropertyItem(p.Name, p.BaseType, string.Empty);
                // Duplicate property names add separate nodes that share the same key.
                var node = parent.Nodes.Add(p.Name, p.DisplayName);
                if (pi.Type == BaseType.Structure && p.ChildProperties.Count > 0)
                {
                    AddPropertyItems(node, p.ChildProperties);
                    node.Expand();
                }

                if (p.BaseType.IsStatic())
                {
                    pi.Tag = p.DefaultValue;
                }

                // The PropertyItem in the node's Tag is what later reads of this tree use to learn
                // the property's name and type.
                node.Tag = pi;
            }

            parent.Expand();
        }
        /// <summary>
        /// Returns the values that the API holds for one property. The lookup runs only when the
        /// property exists on the given template view or template. Any other source type, a
        /// property that is not found, or any exception gives an empty StringCollection.
        /// </summary>
        private StringCollection GetPropertyAutoCompleteList(object source, ObteTo.Gdm.Base.PropertyItem item)
        {
            try
            {
                if (source is TemplateView)
                {
                    var v = (TemplateView)source;
                    if (v.FindProperty(item.Name) != null)
                        return this.API.GetTemplatePropertyValues(v.Id, item.Name);
                }
                else if (source is Template)
                {
                    var t = (Template)source;
                    // For a plain template, the property is checked against the distinct property
                    // set that the data layer reports for it.
                    if (this.Data.Templates.GetDistinctProperties(t).FindChild(item.Name) != null)
                        return this.API.GetTemplatePropertyValues(t.Id, item.Name);
                }
            }
            catch
            {
            }

            return new StringCollection();
        }

        /// <summary>
        /// In advanced mode the template criteria come from the selected nodes and the view flag.
        /// Otherwise each selected grid property is mapped by name onto a fixed criteria field, and
        /// any other name goes to GetCriteriaOptions.
        /// </summary>
        private SearchCriteria GetTemplateOptions()
        {
            var criteria = new SearchCriteria(_Kind, _Advanced);
            if (_Advanced)
            {
                criteria.TemplateCriteria = new ObteTo.Gdm.API.TemplateSearchCriteria(this.GetSelNodes(), _IsView);
            }
            else
            {
                var template = new ObteTo.Gdm.API.TemplateSearchCriteria();
                foreach (var p in this.GetSelProps())
                {
                    // A null name becomes an empty string, so it falls through to the default
                    // branch.
                    switch (p.Name ?? "")
                    {
                        case "ModelTypeCode":
                            {
                                // The grid shows type display names, but the criteria need codes.
                                // A negated value has its '!' stripped, is converted to a code,
                                // and then gets the '!' back, so the negation survives the
                                // conversion.
                                if (HasNotFilter(p.Value))
                                {
                                    template.ModelTypeCode = '!' + this.Types.ModelTypes.GetCode(StripNotFilter(p.Value));
                                }
                                else
                                {
                                    template.ModelTypeCode = this.Types.ModelTypes.GetCode(p.Value);
                                }

                                break;
                            }

                        case "Code":
                            {
                                template.Code = p.Value;
                                break;
                            }

                        case "Name":
                            {
                                template.Name = p.Value;
                                break;
                            }

                        case "Description":
                            {
                                template.Description = p.Value;
                                break;
                            }

                        case "CreatedBy":
                            {
                                template.CreatedBy = p.Value;
                                break;
                            }

                        default:
                            {
                                // Names without a fixed field, such as ModifiedFrom, ModifiedTo
                                // and ModifiedRange from ShowTemplateOptions, or the template's
                                // own properties, are handled here.
                                GetCriteriaOptions(template, p);
                                break;
                            }
                    }
                }

                criteria.TemplateCriteria = template;
            }

            // Set after both branches, so case sensitivity applies to advanced and simple criteria
            // alike.
            criteria.TemplateCriteria.StrictMatch = _Options.HasFlag(SearchOption.CaseSensitive);
            return criteria;
        }

        /// <summary>
        /// Reverse of GetTemplateOptions. In advanced mode the custom criteria rebuild the node
        /// selection. Otherwise each grid row tagged with a PropertyItem is filled from the
        /// matching criteria field.
        /// </summary>
        private void SetTemplateOptions(ObteTo.Gdm.API.TemplateSearchCriteria criteria)
        {
            if (_Advanced)
            {
                this.SetCriteriaNodes(criteria.CustomCriteria);
            }
            else
            {
                // Rows without a PropertyItem tag, such as category headers, are skipped.
                foreach (var pg in GetPropItems().Where((XtremePropertyGrid.PropertyGridItem pg) => pg.Tag is ObteTo.Gdm.Base.PropertyItem))
                {
                    var p = (ObteTo.Gdm.Base.PropertyItem)pg.Tag;
                    switch (p.Name ?? "")
                    {
                        case "ModelTypeCode":
                            {
                                // A blank or whitespace-only field leaves the row as it is and
                                // does not clear it, so earlier values stay in place.
                                if (string.IsNullOrEmpty(Strings.Trim(criteria.ModelTypeCode)))
                                {
                                    break;
                                }

                                if (HasNotFilter(criteria.ModelTypeCode))
                                {
                                    // The code is turned back into a display name, and a leading
                                    // '!' is kept, reversing the conversion in GetTemplateOptions.
                                    p.Value = '!' + this.Types.ModelTypes.GetDisplayName(StripNotFilter(criteria.ModelTypeCode));
                                }
                                else
                                {
                                    p.Value = this.Types.ModelTypes.GetDisplayName(criteria.ModelTypeCode);
                                }

                                // The tag and the visible cell are both updated so they hold the
                                // same value.
                                pg.Value = p.Value;
                                break;
                            }

                        case "Code":
                            {
                                if (string.IsNullOrEmpty(Strings.Trim(criteria.Code)))
                                {
                                    break;
                                }

                                p.Value = criteria.Code;
                                pg.Value = criteria.Code;
                                break;
                            }

                        case "Name":
                            {
                                if (string.IsNullOrEmpty(Strings.Trim(criteria.Name)))
                                {
                                    break;
                                }

                                p.Value = criteria.Name;
                                pg.Value = criteria.Name;
                                break;
                            }

                        case "Description":
                            {
                                if (string.IsNullOrEmpty(Strings.Trim(criteria.Description)))
                                {
                                    break;
                                }

                                p.Value = criteria.Description;
                                pg.Value = criteria.Description;
                                break;
                            }

                        case "CreatedBy":
                            {
                                if (string.IsNullOrEmpty(Strings.Trim(criteria.CreatedBy)))
                                {
                                    break;
                                }

                                p.Value = criteria.CreatedBy;
                                pg.Value = criteria.CreatedBy;
                                break;
                            }

                        default:
                            {
                                // Rows whose names have no fixed field are passed to
                                // SetCriteriaOptions together with the grid row.
                                SetCriteriaOptions(criteria, p, pg);
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// The grid's Tag records which search kind it was last built for. When it already holds
        /// SearchKind.Templates the rebuild is skipped, so repeated calls keep what the user
        /// entered.
        /// </summary>
        private void ShowTemplateOptions()
        {
            if (Convert.ToInt32(Conversion.Val(pgStandard.Tag)) != (int)SearchKind.Templates)
            {
                pgStandard.Tag = SearchKind.Templates;
                // Both controls are cleared before rebuilding so rows from another search kind do
                // not remain.
                pgStandard.Categories.Clear();
                tvColumns.Nodes.Clear();
                // Redraw stays locked while the rows are added and is unlocked after the Modified
                // category is complete.
                pgStandard.LockRedraw = true;
                var root = pgStandard.AddCategory("Template Details");
                var item = root.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Type", string.Empty);
                this.Types.PopulateTypeList(item, ObteTo.Gdm.Base.MetaType.Templates, ObteTo.Gdm.PopulateOption.None | ObteTo.Gdm.PopulateOption.None);
                item.Flags = (XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton);
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                // The Type row is tagged ModelTypeCode, the name that Get and SetTemplateOptions
                // switch on, even though its label is "Type".
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("ModelTypeCode", BaseType.String, string.Empty);
                item = root.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Code", string.Empty);
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("Code", BaseType.String, string.Empty);
                item = root.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Name", string.Empty);
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("Name", BaseType.String, string.Empty);
                item = root.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Description", string.Empty);
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("Description", BaseType.String, string.Empty);
                root.Expanded = true;

                var modifiedCategory = pgStandard.AddCategory("Modified Details");
                // Modified is a date-range row with read-only From and To children, tagged
                // ModifiedFrom and ModifiedTo. The parent row itself is tagged ModifiedRange. None
                // of these names has a fixed case in GetTemplateOptions, so they go to
                // GetCriteriaOptions.
                item = modifiedCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Modified", string.Empty);
                item.Id = RangeDateTimeCommand;
                item.Flags = (XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton);
                var fromItem = item.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "From", string.Empty);
                fromItem.Flags = (XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton);
                fromItem.ReadOnly = true;
                fromItem.DefaultValue = string.Empty;
                fromItem.Description = BaseType.DateTime.ToString();
                fromItem.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedFrom", BaseType.DateTime, string.Empty);
                var toItem = item.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "To", string.Empty);
                toItem.Flags = (XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton);
                toItem.ReadOnly = true;
                toItem.DefaultValue = string.Empty;
                toItem.Description = BaseType.DateTime.ToString();
                toItem.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedTo", BaseType.DateTime, string.Empty);
                // Expandable is turned off so the From and To rows cannot be collapsed away.
                item.Expandable = false;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedRange", BaseType.String, string.Empty);
                // The "Modified by" row is tagged CreatedBy, so its value is stored in the
                // criteria's CreatedBy field.
                item = modifiedCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Modified by", string.Empty);
                this.Security.PopulateSecurityList(item, ObteTo.Gdm.Base.SecurityType.Users, ObteTo.Gdm.PopulateOption.None | ObteTo.Gdm.PopulateOption.None);
                // This row gets only the combo button and no edit flag, unlike the other combo
                // rows here, and its list is filled with users.
                item.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("CreatedBy", BaseType.String, string.Empty);
                modifiedCategory.Expanded = true;
                pgStandard.LockRedraw = false;

                TreeNode node;
                // The column tree mirrors the grid, using the same property names as node keys and
                // tag names.
                node = tvColumns.Nodes.Add("Template Details");
                node.Nodes.Add("ModelTypeCode", "Type").Tag = new ObteTo.Gdm.Base.PropertyItem("ModelTypeCode", BaseType.String, string.Empty);
                node.Nodes.Add("Code", "Code").Tag = new ObteTo.Gdm.Base.PropertyItem("Code", BaseType.String, string.Empty);
                node.Nodes.Add("Name", "Name").Tag = new ObteTo.Gdm.Base.PropertyItem("Name", BaseType.String, string.Empty);
                node.Nodes.Add("Description", "Description").Tag = new ObteTo.Gdm.Base.PropertyItem("Description", BaseType.String, string.Empty);
                node.Expand();

                var modifiedNode = tvColumns.Nodes.Add("Modified Details");
                // The modified range appears as a single "Modified on" column tagged ModifiedFrom;
                // there is no To column.
                modifiedNode.Nodes.Add("ModifiedFrom", "Modified on").Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedFrom", BaseType.DateTime, string.Empty);
                modifiedNode.Nodes.Add("CreatedBy", "Modified by").Tag = new ObteTo.Gdm.Base.PropertyItem("CreatedBy", BaseType.String, string.Empty);
                modifiedNode.Expand();
            }

            // These two calls run on every call, including when the rebuild was skipped.
            this.SetViewMode();
            this.ResetSelection();
        }
        #endregion
    }
}
