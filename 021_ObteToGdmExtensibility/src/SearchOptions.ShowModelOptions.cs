/*
 * Builds the model search screen: it fills the pgStandard property grid with filter fields and the
 * tvColumns tree with column choices. Both are rebuilt only when the grid's Tag, read as a number,
 * is not 1; the Tag is then set to SearchKind.Basic. Every grid item and tree node gets a Tag
 * holding an ObteTo.Gdm.Base.PropertyItem with a field name, a base type and a default value, and
 * the grid and tree share the same field names. Whether or not a rebuild happens, the method
 * always ends by calling ResetSelection and then SetViewMode.
 */
using System;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using XtremePropertyGrid;

namespace ObteTo.Gdm.Extensibility
{
    public partial class SearchOptions : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI
    {
        // Methods
        private void ShowModelOptions()
        {
            // Category and child handles are reused for every entry below, so each assignment
            // replaces the previous one once its settings are done.
            PropertyGridItem item;
            PropertyGridItem child;
            // The grid's Tag serves as a marker for which layout is loaded. Conversion.Val turns
            // it into a number, and Convert.ToInt32 makes it an int. Only a value of exactly 1
            // skips the rebuild. Any other value, including a Tag that was never set, leads to a
            // full rebuild.
            if (Convert.ToInt32(Conversion.Val(this.pgStandard.Tag)) != 1)
            {
                // The marker is written before anything else is built, so the next call compares
                // against this SearchKind.Basic value.
                this.pgStandard.Tag = SearchKind.Basic;
                // Both the grid categories and the tree nodes are cleared first. Without this, a
                // repeat rebuild would add a second copy of every category and column.
                this.pgStandard.Categories.Clear();
                this.tvColumns.Nodes.Clear();
                // Redraw stays locked while dozens of items are added and is released at the end
                // of the grid section. The two settings must stay paired, or the grid will not
                // repaint.
                this.pgStandard.LockRedraw = true;
                // The Model Details category holds the model's own fields. Each dropdown entry
                // follows the same steps: it is populated from a type or quick list, given an edit
                // box with a combo button, set to auto-complete, and defaulted to an empty string.
                item = this.pgStandard.AddCategory("Model Details");
                // The display label "Supplier" maps to the field name "SupplierCode" through the
                // Tag. The Tag's field name, not the label, is what links this entry to the
                // matching tree node.
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Supplier", string.Empty);
                // PopulateOption.IncludeUnspecified is passed on every list fill in this method,
                // so each dropdown has an unspecified choice alongside the real ones.
                this.Types.PopulateTypeList(child, MetaType.DataSuppliers, PopulateOption.IncludeUnspecified);
                child.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                child.AutoComplete = true;
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("SupplierCode", BaseType.String, string.Empty);
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Content", string.Empty);
                // The quick-list call takes an extra argument, passed as null here. The same
                // four-argument form is used for Dataset Package, Category and the version
                // Resource list.
                this.Types.PopulateQuickList(child, QuickType.DataContents, null, PopulateOption.IncludeUnspecified);
                child.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                child.AutoComplete = true;
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("ContentCode", BaseType.String, string.Empty);
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Data Package", string.Empty);
                this.Types.PopulateTypeList(child, MetaType.DataPackages, PopulateOption.IncludeUnspecified);
                child.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                child.AutoComplete = true;
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("DataPackageCode", BaseType.String, string.Empty);
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Dataset Package", string.Empty);
                this.Types.PopulateQuickList(child, QuickType.DatasetPackages, null, PopulateOption.IncludeUnspecified);
                child.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                child.AutoComplete = true;
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("DatasetPackageCode", BaseType.String, string.Empty);
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Link Type", string.Empty);
                // Link Type is the only PopulateTypeList call in this category that passes an
                // extra null argument.
                this.Types.PopulateTypeList(child, MetaType.LinkTypes, null, PopulateOption.IncludeUnspecified);
                child.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                child.AutoComplete = true;
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("LinkTypeCode", BaseType.String, string.Empty);
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Category", string.Empty);
                this.Types.PopulateQuickList(child, QuickType.Categories, null, PopulateOption.IncludeUnspecified);
                child.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                child.AutoComplete = true;
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("Category", BaseType.String, string.Empty);
                // Code, Name, Alias and Description are plain text entries with no list, flags or
                // auto-complete. Only a default and a Tag are set on them.
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Code", string.Empty);
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("Code", BaseType.String, string.Empty);
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Type", string.Empty);
                this.Types.PopulateTypeList(child, MetaType.ModelTypes, PopulateOption.IncludeUnspecified);
                child.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                child.AutoComplete = true;
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("TypeCode", BaseType.String, string.Empty);
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Name", string.Empty);
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("Name", BaseType.String, string.Empty);
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Alias", string.Empty);
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("Alias", BaseType.String, string.Empty);
                child = item.AddChildItem(PropertyItemType.PropertyItemString, "Description", string.Empty);
                child.DefaultValue = string.Empty;
                child.Tag = new ObteTo.Gdm.Base.PropertyItem("Description", BaseType.String, string.Empty);
                // The category is expanded by default, and each of the other four categories
                // repeats this after its last child.
                item.Expanded = true;
                // From here on, the item variable holds the children of the Data Details category
                // rather than a category itself.
                PropertyGridItem dataCategory = this.pgStandard.AddCategory("Data Details");
                // The grid label "Type" is reused here, but the field is ProfileTypeCode, not the
                // model's TypeCode. The Tag keeps the two apart.
                item = dataCategory.AddChildItem(PropertyItemType.PropertyItemString, "Type", string.Empty);
                this.Types.PopulateTypeList(item, MetaType.DataTypes, PopulateOption.IncludeUnspecified);
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("ProfileTypeCode", BaseType.String, string.Empty);
                // Name in this category maps to ProfileName. It is a different field from the
                // model's Name in the first category.
                item = dataCategory.AddChildItem(PropertyItemType.PropertyItemString, "Name", string.Empty);
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("ProfileName", BaseType.String, string.Empty);
                item = dataCategory.AddChildItem(PropertyItemType.PropertyItemString, "Currency", string.Empty);
                this.Types.PopulateQuickList(item, QuickType.Currencies, PopulateOption.IncludeUnspecified);
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("Currency", BaseType.String, string.Empty);
                // The quoting calendar list is filled with MetaType.CalendarTypes and no further
                // argument.
                item = dataCategory.AddChildItem(PropertyItemType.PropertyItemString, "Quoting calendar", string.Empty);
                this.Types.PopulateTypeList(item, MetaType.CalendarTypes, PopulateOption.IncludeUnspecified);
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("QuotingCalendarCode", BaseType.String, string.Empty);
                item = dataCategory.AddChildItem(PropertyItemType.PropertyItemString, "Rollover calendar", string.Empty);
                // The rollover calendar uses the same CalendarTypes source but also passes
                // CalendarBaseType.Rollover. This is the only list call in the method that adds
                // such an argument.
                this.Types.PopulateTypeList(item, MetaType.CalendarTypes, CalendarBaseType.Rollover, PopulateOption.IncludeUnspecified);
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("RolloverCalendarCode", BaseType.String, string.Empty);
                item = dataCategory.AddChildItem(PropertyItemType.PropertyItemString, "Unit", string.Empty);
                this.Types.PopulateTypeList(item, MetaType.Units, PopulateOption.IncludeUnspecified);
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("Unit", BaseType.String, string.Empty);
                item = dataCategory.AddChildItem(PropertyItemType.PropertyItemString, "Time zone", string.Empty);
                this.Types.PopulateQuickList(item, QuickType.TimeZones, PopulateOption.IncludeUnspecified);
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("TimeZone", BaseType.String, string.Empty);
                dataCategory.Expanded = true;
                // Version Details mixes one numeric enum entry with string entries.
                PropertyGridItem versionCategory = this.pgStandard.AddCategory("Version Details");
                // This is an enum item, not a string item, and it has no edit or combo flags. Its
                // default is "0", and its Tag's base type is Numeric with default "0". So an
                // untouched entry carries the value 0 rather than an empty string.
                item = versionCategory.AddChildItem(PropertyItemType.PropertyItemEnum, "Type", string.Empty);
                this.Types.PopulateQuickList(item, QuickType.VersionTypes, PopulateOption.IncludeUnspecified);
                item.DefaultValue = "0";
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("VersionTypeId", BaseType.Numeric, "0");
                item = versionCategory.AddChildItem(PropertyItemType.PropertyItemString, "Name", string.Empty);
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("VersionName", BaseType.String, string.Empty);
                // The Resource entry is filled from QuickType.VersionTypes, the same quick-list
                // type used for the version Type above. Here it uses the four-argument form with
                // null.
                item = versionCategory.AddChildItem(PropertyItemType.PropertyItemString, "Resource", string.Empty);
                this.Types.PopulateQuickList(item, QuickType.VersionTypes, null, PopulateOption.IncludeUnspecified);
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("VersionResource", BaseType.String, string.Empty);
                item = versionCategory.AddChildItem(PropertyItemType.PropertyItemString, "Source", string.Empty);
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("VersionSource", BaseType.String, string.Empty);
                versionCategory.Expanded = true;
                // Modified Details holds a date range, the modifying user and a reason.
                PropertyGridItem modifiedCategory = this.pgStandard.AddCategory("Modified Details");
                item = modifiedCategory.AddChildItem(PropertyItemType.PropertyItemString, "Modified", string.Empty);
                // This is the only item in the method given an explicit Id.
                item.Id = 0x57c;
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                // The range is split into two child items, From and To, under the Modified item.
                // Each child gets its own Tag with BaseType.DateTime, giving the field names
                // ModifiedFrom and ModifiedTo.
                PropertyGridItem fromItem = item.AddChildItem(PropertyItemType.PropertyItemString, "From", string.Empty);
                fromItem.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                // Both date children are read-only, yet they keep their edit and combo-button
                // flags. Their Description is set to the text of BaseType.DateTime.
                fromItem.ReadOnly = true;
                fromItem.DefaultValue = string.Empty;
                fromItem.Description = BaseType.DateTime.ToString();
                fromItem.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedFrom", BaseType.DateTime, string.Empty);
                PropertyGridItem toItem = item.AddChildItem(PropertyItemType.PropertyItemString, "To", string.Empty);
                toItem.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                toItem.ReadOnly = true;
                toItem.DefaultValue = string.Empty;
                toItem.Description = BaseType.DateTime.ToString();
                toItem.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedTo", BaseType.DateTime, string.Empty);
                // The parent is made non-expandable even though it has the two date children. Its
                // own Tag uses the separate field name ModifiedRange with a String base type.
                item.Expandable = false;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedRange", BaseType.String, string.Empty);
                item = modifiedCategory.AddChildItem(PropertyItemType.PropertyItemString, "Modified by", string.Empty);
                // The user list comes from the Security component, not from Types. Its flags
                // include only the combo button, without PropertyItemHasEdit, and AutoComplete is
                // not set, unlike the other dropdowns.
                this.Security.PopulateSecurityList(item, SecurityType.Users, PopulateOption.IncludeUnspecified);
                item.Flags = PropertyItemFlags.PropertyItemHasComboButton;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedBy", BaseType.String, string.Empty);
                item = modifiedCategory.AddChildItem(PropertyItemType.PropertyItemString, "Modified reason", string.Empty);
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedReason", BaseType.String, string.Empty);
                modifiedCategory.Expanded = true;
                // The Others category holds entries that fit none of the sections above.
                PropertyGridItem otherCategory = this.pgStandard.AddCategory("Others");
                item = otherCategory.AddChildItem(PropertyItemType.PropertyItemString, "Identity type", string.Empty);
                this.Types.PopulateTypeList(item, MetaType.IdentityTypes, PopulateOption.IncludeUnspecified);
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton);
                item.AutoComplete = true;
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("IdentityTypeCode", BaseType.String, string.Empty);
                item = otherCategory.AddChildItem(PropertyItemType.PropertyItemString, "Group", string.Empty);
                // Group and Template use an expand button instead of a combo button, and no list
                // is populated for them here.
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasExpandButton);
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("GroupCode", BaseType.String, string.Empty);
                item = otherCategory.AddChildItem(PropertyItemType.PropertyItemString, "Template", string.Empty);
                item.Flags = (PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasExpandButton);
                item.DefaultValue = string.Empty;
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("TemplateCode", BaseType.String, string.Empty);
                // The sample entry is created with the integer 0 as its initial value, whereas
                // every other entry starts with an empty string. It gets a spin button and number
                // edit style, and its Tag is Numeric with default "0". The label shows the value
                // is a percentage.
                item = otherCategory.AddChildItem(PropertyItemType.PropertyItemString, "Random sample (%)", 0);
                item.AddSpinButton();
                item.EditStyle = PropertyItemEditStyle.EditStyleNumber;
                item.DefaultValue = "0";
                item.Tag = new ObteTo.Gdm.Base.PropertyItem("SampleOf", BaseType.Numeric, "0");
                otherCategory.Expanded = true;
                // Redraw is released only after all five grid categories exist, so the grid
                // repaints once with everything in place.
                this.pgStandard.LockRedraw = false;
                // The tvColumns tree mirrors the grid's categories in the same order. Each node is
                // added with a key equal to its field name, so it can be looked up in the Nodes
                // collection by that name. The key and the Tag's field name always match the
                // grid's Tag field names.
                TreeNode modelNode = this.tvColumns.Nodes.Add("Model Details");
                modelNode.Nodes.Add("SupplierCode", "Supplier").Tag = new ObteTo.Gdm.Base.PropertyItem("SupplierCode", BaseType.String, string.Empty);
                modelNode.Nodes.Add("ContentCode", "Content").Tag = new ObteTo.Gdm.Base.PropertyItem("ContentCode", BaseType.String, string.Empty);
                modelNode.Nodes.Add("DataPackageCode", "Data package").Tag = new ObteTo.Gdm.Base.PropertyItem("DataPackageCode", BaseType.String, string.Empty);
                modelNode.Nodes.Add("DatasetPackageCode", "Dataset package").Tag = new ObteTo.Gdm.Base.PropertyItem("DatasetPackageCode", BaseType.String, string.Empty);
                modelNode.Nodes.Add("LinkTypeCode", "Link type").Tag = new ObteTo.Gdm.Base.PropertyItem("LinkTypeCode", BaseType.String, string.Empty);
                // The key, the label and the field name are all "Category", the same as the grid's
                // Category entry Tag.
                modelNode.Nodes.Add("Category", "Category").Tag = new ObteTo.Gdm.Base.PropertyItem("Category", BaseType.String, string.Empty);
                modelNode.Nodes.Add("Code", "Code").Tag = new ObteTo.Gdm.Base.PropertyItem("Code", BaseType.String, string.Empty);
                modelNode.Nodes.Add("TypeCode", "Type").Tag = new ObteTo.Gdm.Base.PropertyItem("TypeCode", BaseType.String, string.Empty);
                modelNode.Nodes.Add("Name", "Name").Tag = new ObteTo.Gdm.Base.PropertyItem("Name", BaseType.String, string.Empty);
                modelNode.Nodes.Add("Alias", "Alias").Tag = new ObteTo.Gdm.Base.PropertyItem("Alias", BaseType.String, string.Empty);
                modelNode.Nodes.Add("Description", "Description").Tag = new ObteTo.Gdm.Base.PropertyItem("Description", BaseType.String, string.Empty);
                // Each tree category is expanded right after its child nodes are added, matching
                // the expanded grid categories.
                modelNode.Expand();
                TreeNode dataNode = this.tvColumns.Nodes.Add("Data Details");
                // The "Type" and "Name" labels repeat the ones in Model Details. The keys
                // ProfileTypeCode and ProfileName keep these nodes separate from TypeCode and
                // Name.
                dataNode.Nodes.Add("ProfileTypeCode", "Type").Tag = new ObteTo.Gdm.Base.PropertyItem("ProfileTypeCode", BaseType.String, string.Empty);
                dataNode.Nodes.Add("ProfileName", "Name").Tag = new ObteTo.Gdm.Base.PropertyItem("ProfileName", BaseType.String, string.Empty);
                dataNode.Nodes.Add("Currency", "Currency").Tag = new ObteTo.Gdm.Base.PropertyItem("Currency", BaseType.String, string.Empty);
                dataNode.Nodes.Add("QuotingCalendarCode", "Quoting calendar").Tag = new ObteTo.Gdm.Base.PropertyItem("QuotingCalendarCode", BaseType.String, string.Empty);
                dataNode.Nodes.Add("RolloverCalendarCode", "Rollover calendar").Tag = new ObteTo.Gdm.Base.PropertyItem("RolloverCalendarCode", BaseType.String, string.Empty);
                dataNode.Nodes.Add("Unit", "Unit").Tag = new ObteTo.Gdm.Base.PropertyItem("Unit", BaseType.String, string.Empty);
                dataNode.Nodes.Add("TimeZone", "Time zone").Tag = new ObteTo.Gdm.Base.PropertyItem("TimeZone", BaseType.String, string.Empty);
                dataNode.Expand();
                TreeNode versionNode = this.tvColumns.Nodes.Add("Version Details");
                // In the grid this field's Tag defaults to "0", but in this tree node's Tag the
                // default is an empty string. The base type stays Numeric.
                versionNode.Nodes.Add("VersionTypeId", "Type").Tag = new ObteTo.Gdm.Base.PropertyItem("VersionTypeId", BaseType.Numeric, string.Empty);
                versionNode.Nodes.Add("VersionName", "Name").Tag = new ObteTo.Gdm.Base.PropertyItem("VersionName", BaseType.String, string.Empty);
                versionNode.Nodes.Add("VersionResource", "Resource").Tag = new ObteTo.Gdm.Base.PropertyItem("VersionResource", BaseType.String, string.Empty);
                versionNode.Nodes.Add("VersionSource", "Source").Tag = new ObteTo.Gdm.Base.PropertyItem("VersionSource", BaseType.String, string.Empty);
                versionNode.Expand();
                // The tree has a single date column, ModifiedFrom, shown as "Modified on".
                // ModifiedTo and ModifiedRange have no matching node.
                TreeNode modifiedNode = this.tvColumns.Nodes.Add("Modified Details");
                modifiedNode.Nodes.Add("ModifiedFrom", "Modified on").Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedFrom", BaseType.DateTime, string.Empty);
                modifiedNode.Nodes.Add("ModifiedBy", "Modified by").Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedBy", BaseType.String, string.Empty);
                modifiedNode.Nodes.Add("ModifiedReason", "Modified reason").Tag = new ObteTo.Gdm.Base.PropertyItem("ModifiedReason", BaseType.String, string.Empty);
                modifiedNode.Expand();
                // The Others node lists only identity type, group and template. The grid's "Random
                // sample (%)" entry, SampleOf, has no column node.
                TreeNode otherNode = this.tvColumns.Nodes.Add("Others");
                otherNode.Nodes.Add("IdentityTypeCode", "Identity type").Tag = new ObteTo.Gdm.Base.PropertyItem("IdentityTypeCode", BaseType.String, string.Empty);
                otherNode.Nodes.Add("GroupCode", "Group").Tag = new ObteTo.Gdm.Base.PropertyItem("GroupCode", BaseType.String, string.Empty);
                otherNode.Nodes.Add("TemplateCode", "Template").Tag = new ObteTo.Gdm.Base.PropertyItem("TemplateCode", BaseType.String, string.Empty);
                otherNode.Expand();
            }
            // These two calls run on every call, including when the rebuild is skipped.
            // ResetSelection comes first, then SetViewMode.
            this.ResetSelection();
            this.SetViewMode();
        }
    }
}
