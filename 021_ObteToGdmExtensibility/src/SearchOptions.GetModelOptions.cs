/*
 * Builds the group search form and turns the user's selected search properties into model search
 * criteria. ShowGroupOptions fills the property grid pgStandard and the column tree tvColumns with
 * group fields, and rebuilds them only when the grid's Tag does not already mark the group layout;
 * every call then resets the selection and view mode. GetModelOptions reads the shared _Kind,
 * _Advanced and _Options state. It builds criteria either from the selected tree nodes or by
 * mapping each selected property onto a ModelSearchCriteria field. It keeps a leading "!" negation
 * and turns display values into codes through lookup lists.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.WebSockets;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using AxXtremePropertyGrid;

namespace ObteTo.Gdm.Extensibility
{
    public partial class SearchOptions : System.Windows.Forms.UserControl, IAppExt
    {
        /// <summary>
        /// Sets up the grid and tree for a group search, using pgStandard.Tag as a record of which
        /// search kind the controls currently show.
        /// </summary>
        private void ShowGroupOptions()
        {
            // Val turns the Tag into a number so it can be compared with SearchKind.Groups; when
            // it already matches, the controls are left as they are and only the reset steps at
            // the end run.
            if (System.Convert.ToInt32(ObteTo.Gdm.Core.Conversion.Val(pgStandard.Tag)) != (int)SearchKind.Groups)
            {
                // The Tag is set first so the next call sees the group layout and skips this
                // rebuild.
                pgStandard.Tag = SearchKind.Groups;
                // Both the grid categories and the tree nodes are cleared, so nothing from the
                // previous search kind stays next to the group fields.
                pgStandard.Categories.Clear();
                tvColumns.Nodes.Clear();
                // Redraw stays locked while the categories and items are added, and is released
                // once the grid is complete.
                pgStandard.LockRedraw = true;
                var item = pgStandard.AddCategory("Group Details");
                XtremePropertyGrid.PropertyGridItem itemChild;
                itemChild = item.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Type", "");
                // The Type item gets the list of model types as combo choices; the edit flag
                // together with AutoComplete lets the user type a value as well as pick one.
                Types.PopulateTypeList(itemChild, MetaType.ModelTypes, PopulateOption.None);
                itemChild.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                itemChild.AutoComplete = true;
                itemChild.DefaultValue = "";
                // Each item's Tag is a PropertyItem whose name ("TypeCode" here) is the key that
                // GetModelOptions matches in its switch.
                itemChild.Tag = new ObteTo.Gdm.Base.PropertyItem("TypeCode", BaseType.String);
                itemChild = item.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Code", "");
                itemChild.DefaultValue = "";
                // This item uses the one-argument PropertyItem constructor, unlike the other
                // fields, which pass a BaseType.
                itemChild.Tag = new ObteTo.Gdm.Base.PropertyItem("Code");
                itemChild = item.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Name", "");
                itemChild.DefaultValue = "";
                itemChild.Tag = new ObteTo.Gdm.Base.PropertyItem("Name", BaseType.String);
                itemChild = item.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Description", "");
                itemChild.DefaultValue = "";
                itemChild.Tag = new ObteTo.Gdm.Base.PropertyItem("Description", BaseType.String);
                item.Expanded = true;
                var modifiedCategory = pgStandard.AddCategory("Modified Details");
                itemChild = modifiedCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Modified", "");
                // The Modified item carries the RangeDateTimeCommand id, which sets it apart from
                // the other grid items by id.
                itemChild.Id = RangeDateTimeCommand;
                itemChild.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                // The From and To children are read-only and are tagged as DateTime properties,
                // with the BaseType.DateTime text stored in their Description.
                var fromItem = itemChild.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "From", "");
                fromItem.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                fromItem.ReadOnly = true;
                fromItem.DefaultValue = "";
                fromItem.Description = BaseType.DateTime.ToString();
                fromItem.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedFrom", BaseType.DateTime);
                var toItem = itemChild.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "To", "");
                toItem.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                toItem.ReadOnly = true;
                toItem.DefaultValue = "";
                toItem.Description = BaseType.DateTime.ToString();
                toItem.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedTo", BaseType.DateTime);
                // Expandable is false, so the user cannot expand the range item to reach its From
                // and To children.
                itemChild.Expandable = false;
                itemChild.DefaultValue = "";
                // The range parent is tagged "ModifiedRange"; GetModelOptions has no case for this
                // name, nor for "ModifiedFrom" or "ModifiedTo", so such properties go to its
                // default branch.
                itemChild.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedRange", BaseType.String);
                itemChild = modifiedCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Modified by", "");
                // The Modified by item lists the users and has only a combo button, with no edit
                // flag, so a value is picked rather than typed.
                Security.PopulateSecurityList(itemChild, SecurityType.Users, PopulateOption.None);
                itemChild.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                itemChild.DefaultValue = "";
                // It is tagged "CreatedBy", which also has no case in GetModelOptions and is
                // handled by its default branch.
                itemChild.Tag = new ObteTo.Gdm.Base.PropertyItem("CreatedBy", BaseType.String);
                modifiedCategory.Expanded = true;
                var otherCategory = pgStandard.AddCategory("Others");
                itemChild = otherCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Identity type", "");
                // The Identity type item lists the identity types and is tagged
                // "IdentityTypeCode", which GetModelOptions turns into a code with
                // Types.IdentityTypes.
                Types.PopulateTypeList(itemChild, MetaType.IdentityTypes, PopulateOption.None);
                itemChild.Flags = XtremePropertyGrid.PropertyItemFlags.PropertyItemHasEdit | XtremePropertyGrid.PropertyItemFlags.PropertyItemHasComboButton;
                itemChild.AutoComplete = true;
                itemChild.DefaultValue = "";
                itemChild.Tag = new ObteTo.Gdm.Base.PropertyItem("IdentityTypeCode", BaseType.String);
                otherCategory.Expanded = true;
                pgStandard.LockRedraw = false;
                // The column tree follows the grid's three categories; each node's key is the
                // property name and its Tag holds a matching PropertyItem.
                var node = tvColumns.Nodes.Add("Group Details");
                node.Nodes.Add("TypeCode", "Type").Tag = new ObteTo.Gdm.Base.PropertyItem("TypeCode", BaseType.String);
                node.Nodes.Add("Code", "Code").Tag = new ObteTo.Gdm.Base.PropertyItem("Code", BaseType.String);
                node.Nodes.Add("Name", "Name").Tag = new ObteTo.Gdm.Base.PropertyItem("Name", BaseType.String);
                node.Nodes.Add("Description", "Description").Tag = new ObteTo.Gdm.Base.PropertyItem("Description", BaseType.String);
                node.Expand();
                node = tvColumns.Nodes.Add("Modified Details");
                // The tree offers a single "Modified on" column keyed ModifiedFrom, in place of
                // the grid's range item with From and To.
                node.Nodes.Add("ModifiedFrom", "Modified on").Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedFrom", BaseType.DateTime);
                node.Nodes.Add("CreatedBy", "Modified by").Tag = new ObteTo.Gdm.Base.PropertyItem("CreatedBy", BaseType.String);
                node.Expand();
                node = tvColumns.Nodes.Add("Others");
                node.Nodes.Add("IdentityTypeCode", "Identity type").Tag = new ObteTo.Gdm.Base.PropertyItem("IdentityTypeCode", BaseType.String);
                node.Expand();
            }

            // These two calls run whether or not the controls were rebuilt.
            ResetSelection();
            SetViewMode();
        }

        /// <summary>
        /// Builds the SearchCriteria for a model search from the current selection.
        /// </summary>
        private ObteTo.Gdm.API.SearchCriteria GetModelOptions()
        {
            // The criteria take the current search kind and advanced flag.
            ObteTo.Gdm.API.SearchCriteria searchOpts = new SearchCriteria(_Kind, _Advanced);

            if (_Advanced)
            {
                // In advanced mode the selected tree nodes make up the model criteria, and the
                // per-property switch below is not used.
                searchOpts.ModelCriteria = new ModelSearchCriteria(GetSelNodes());
            }
            else
            {
                var modelOpts = new ModelSearchCriteria();

                // Properties are applied in the order they are returned; if two share a name, the
                // later one overwrites the earlier.
                foreach (var p in GetSelProps())
                {
                    // A null name becomes "", which matches no case and so goes to the default
                    // branch.
                    switch (p.Name ?? "")
                    {
                        case "SupplierCode":
                            // Negation pattern: when the value carries the not-filter marker, it
                            // is stripped, the rest is looked up, and "!" is put back in front of
                            // the code. For example, a value of "!X" is sent to GetCode as "X",
                            // and the result is stored as "!" plus the code that X maps to.
                            if (HasNotFilter(p.Value))
                                modelOpts.SupplierCode = "!" + Types.DataSuppliers.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.SupplierCode = Types.DataSuppliers.GetCode(p.Value);
                            break;
                        case "ContentCode":
                            if (HasNotFilter(p.Value))
                                modelOpts.ContentCode = "!" + Types.DataSuppliers.GetContentCode(StripNotFilter(p.Value));
                            else
                                modelOpts.ContentCode = Types.DataSuppliers.GetContentCode(p.Value);
                            break;
                        case "DataPackageCode":
                            if (HasNotFilter(p.Value))
                                modelOpts.DataPackageCode = "!" + Types.DataPackages.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.DataPackageCode = Types.DataPackages.GetCode(p.Value);
                            break;
                        case "DatasetPackageCode":
                            if (HasNotFilter(p.Value))
                                modelOpts.DatasetPackageCode = "!" + Types.DataPackages.GetDatasetPackageCode(StripNotFilter(p.Value));
                            else
                                modelOpts.DatasetPackageCode = Types.DataPackages.GetDatasetPackageCode(p.Value);
                            break;
                        case "LinkTypeCode":
                            if (HasNotFilter(p.Value))
                                modelOpts.LinkTypeCode = "!" + Types.LinkTypes.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.LinkTypeCode = Types.LinkTypes.GetCode(p.Value);
                            break;
                        case "Category":
                            if (HasNotFilter(p.Value))
                                modelOpts.Category = "!" + Types.Categories.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.Category = Types.Categories.GetCode(p.Value);
                            break;
                        case "Code":
                            // Code, Name, Alias and Description are copied as typed, so any "!"
                            // stays in the text and is not checked by HasNotFilter.
                            modelOpts.Code = p.Value;
                            break;
                        case "TypeCode":
                            if (HasNotFilter(p.Value))
                                modelOpts.TypeCode = "!" + Types.ModelTypes.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.TypeCode = Types.ModelTypes.GetCode(p.Value);
                            break;
                        case "Name":
                            modelOpts.Name = p.Value;
                            break;
                        case "Alias":
                            modelOpts.Alias = p.Value;
                            break;
                        case "Description":
                            modelOpts.Description = p.Value;
                            break;
                        case "ProfileName":
                            modelOpts.ProfileName = p.Value;
                            break;
                        case "ProfileTypeCode":
                            if (HasNotFilter(p.Value))
                                modelOpts.ProfileTypeCode = "!" + Types.DataTypes.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.ProfileTypeCode = Types.DataTypes.GetCode(p.Value);
                            break;
                        case "Currency":
                            // Currency keeps the negation but is not looked up; the stripped text
                            // is used as the code.
                            if (HasNotFilter(p.Value))
                                modelOpts.Currency = "!" + StripNotFilter(p.Value);
                            else
                                modelOpts.Currency = p.Value;
                            break;
                        case "QuotingCalendarCode":
                            if (HasNotFilter(p.Value))
                                modelOpts.QuotingCalendarCode = "!" + Types.CalendarTypes.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.QuotingCalendarCode = Types.CalendarTypes.GetCode(p.Value);
                            break;
                        case "RolloverCalendarCode":
                            if (HasNotFilter(p.Value))
                                modelOpts.RolloverCalendarCode = "!" + Types.CalendarTypes.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.RolloverCalendarCode = Types.CalendarTypes.GetCode(p.Value);
                            break;
                        case "Unit":
                            if (HasNotFilter(p.Value))
                                modelOpts.Unit = "!" + Types.Units.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.Unit = Types.Units.GetCode(p.Value);
                            break;
                        case "TimeZone":
                            // The time zone goes through Base.TimeZone rather than one of the
                            // Types lookups.
                            if (HasNotFilter(p.Value))
                                modelOpts.TimeZone = "!" + Base.TimeZone.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.TimeZone = Base.TimeZone.GetCode(p.Value);
                            break;
                        case "VersionTypeId":
                            // The version type id is converted with the property's own ToInteger,
                            // while SampleOf below converts p.Value.
                            modelOpts.VersionTypeId = p.ToInteger();
                            break;
                        case "VersionName":
                            modelOpts.VersionName = p.Value;
                            break;
                        case "VersionResource":
                            modelOpts.VersionResource = p.Value;
                            break;
                        case "VersionSource":
                            modelOpts.VersionSource = p.Value;
                            break;
                        case "ModifiedBy":
                            // ModifiedBy is copied as typed; the "CreatedBy" name from the group
                            // grid does not reach this case.
                            modelOpts.ModifiedBy = p.Value;
                            break;
                        case "ModifiedReason":
                            modelOpts.ModifiedReason = p.Value;
                            break;
                        case "IdentityTypeCode":
                            // Identity types follow the same negation pattern, with
                            // Types.IdentityTypes as the lookup.
                            if (HasNotFilter(p.Value))
                                modelOpts.IdentityTypeCode = "!" + Types.IdentityTypes.GetCode(StripNotFilter(p.Value));
                            else
                                modelOpts.IdentityTypeCode = Types.IdentityTypes.GetCode(p.Value);
                            break;
                        case "GroupCode":
                            // Group and template codes keep the negation but are used as typed,
                            // with no lookup.
                            if (HasNotFilter(p.Value))
                                modelOpts.GroupCode = "!" + StripNotFilter(p.Value);
                            else
                                modelOpts.GroupCode = p.Value;
                            break;
                        case "TemplateCode":
                            if (HasNotFilter(p.Value))
                                modelOpts.TemplateCode = "!" + StripNotFilter(p.Value);
                            else
                                modelOpts.TemplateCode = p.Value;
                            break;
                        case "SampleOf":
                            // SampleOf is stored as an integer taken from the raw value text.
                            modelOpts.SampleOf = p.Value.ToInteger();
                            break;
                        default:
                            {
                                // Any other property name, including ModifiedFrom, ModifiedTo,
                                // ModifiedRange and CreatedBy, is passed to GetCriteriaOptions
                                // together with modelOpts, so it can set further fields on the
                                // same object.
                                GetCriteriaOptions(modelOpts, p);
                                break;
                            }
                    }
                }
                // The filled criteria are attached only after all selected properties have been
                // applied.
                searchOpts.ModelCriteria = modelOpts;
            }

            // StrictMatch is set after both branches, so it also overrides the value on criteria
            // built from the selected nodes; it is true only when _Options has the StrictMatch
            // flag.
            searchOpts.ModelCriteria.StrictMatch = _Options.HasFlag(SearchOption.StrictMatch);
            return searchOpts;
        }
    }
}
