/*
 * Fills the IDE browser's report grid with model properties in two layouts. One layout lists a
 * single model's properties as rows, each with edit options suited to its type. A versioned
 * property gets a placeholder child row, and ShowModelPropertyVersions later replaces it with the
 * version history. The other layout builds one column per property from a table, and
 * AddModelProperties then adds one row per table row. That second layout relies on column indexes
 * matching item positions in each row. Both layouts skip accessor properties.
 */
namespace ObteTo.Gdm.Extensibility {
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using Ixbetia;
using XtremeReportControl;

// ********
// IdeBrowserExt
// ********
public partial class IdeBrowserExt : IdeBrowser, IAppExt {
  
  // **********
  // ShowModelPropertyVersions
  // **********
	public void ShowModelPropertyVersions(ReportRecord record, ModelPropertyValue value, int modelId) {
		// A missing record, a missing value or a model id below 1 leaves the grid untouched.
		if (record == null || value == null || modelId < 1)
			return;
		// ShowModelProperties adds a child row with the BuildWaiting icon in item 1 as a
		// placeholder. If the first child has any other icon there, the versions are already
		// loaded, so they are not fetched again. A record with no children still goes on to load.
		if (record.Childs.Count > 0 && record.Childs[0][1].Icon != CmdIds.BuildWaiting)
			return;

		WaitCursor.Show();
		// The versions are fetched through the API only after the guards pass. So a property's
		// history is loaded on demand rather than when the list is built.
		ModelPropertyVersions versions = this.API.GetModelPropertyVersions(modelId, value.Id);
		Users users = this.Security.Users;
		// This converts the preview color to the Win32 uint form that the report items' ForeColor
		// takes, once for every row built below.
		uint foreColor = Convert.ToUInt32(ColorTranslator.ToWin32(GlobalSettings.PreviewForeColor));
		// Clearing the children removes the placeholder so it is not left among the version rows.
		record.Childs.DeleteAll();
		if (versions.Count > 0) {
			foreach (ModelPropertyVersion version in versions) {
				// Each version row has eight items to line up with the parent's eight columns. In
				// order they are two blanks, a lock icon, the value, the effective date, the
				// reason, the user and the modified date.
				ReportRecord versionRecord = record.Childs.Add();
				versionRecord.AddItem(String.Empty);
				versionRecord.AddItem(String.Empty);
				ReportRecordItem item = versionRecord.AddItem(String.Empty);
				item.ForeColor = foreColor;
				item.Icon = CmdIds.Lock;
				switch (value.Type) {
				case BaseType.Boolean:
					item = versionRecord.AddItem(CoreGlobals.FormatBoolean(version.Value, String.Empty));
				break;
				case BaseType.DateTime:
					// Stored date values are 17-digit strings: four digits of year, then month,
					// day, hour, minute and second, then three digits of milliseconds. They are
					// parsed with the default culture, and ParseExact throws if a value does not
					// match this pattern.
					item = versionRecord.AddItem(DateTime.ParseExact(version.Value, "yyyyMMddHHmmssfff", CoreGlobals.DefaultCulture), GlobalSettings.ShortDateTimeFormat);
				break;
				case BaseType.Numeric:
					// Numbers are parsed with the default culture and then reformatted for
					// display, so the text shown can differ from the stored text.
					item = versionRecord.AddItem(CoreGlobals.FormatDouble(CoreGlobals.ParseDouble(version.Value, CoreGlobals.DefaultCulture), String.Empty));
				break;
				default:
					item = versionRecord.AddItem(version.Value.Trim());
				break;
				}
				item.Editable = false;
				item.ForeColor = foreColor;
				item = versionRecord.AddItem(version.EffectiveDate, GlobalSettings.ShortDateTimeFormat, "Effective Until");
				item.ForeColor = foreColor;
				item = versionRecord.AddItem(version.ModifiedReason.Trim());
				item.ForeColor = foreColor;
				item = versionRecord.AddItem(users.GetDisplayName(version.ModifiedBy));
				item.ForeColor = foreColor;
				item = versionRecord.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, "Modified Date");
				item.ForeColor = foreColor;
				// The row's tag holds the version itself, so handlers can reach it from the grid
				// row.
				versionRecord.Tag = version;
			}
		}
		else {
			// With no versions, a single message row is added, padded to eight items like the
			// others. Because its first child has no BuildWaiting icon, the guard above stops any
			// later reload.
			ReportRecord noVersionsRecord = record.Childs.Add();
			noVersionsRecord.AddItem(String.Empty);
			noVersionsRecord.AddItem(String.Empty);
			ReportRecordItem item = noVersionsRecord.AddItem("There are no versions");
			item.Icon = CmdIds.Lock;
			item.ForeColor = foreColor;
			noVersionsRecord.AddItem(String.Empty);
			noVersionsRecord.AddItem(String.Empty);
			noVersionsRecord.AddItem(String.Empty);
			noVersionsRecord.AddItem(String.Empty);
			noVersionsRecord.AddItem(String.Empty);
		}
		Populate();
	}

  // **********
	// ShowModelProperties
	// **********
  public void ShowModelProperties(ModelPropertyValues properties, int templateId) {
		// Columns are rebuilt only when the view mode changes, which keeps an unchanged layout in
		// place.
		if (this._ViewMode != IdeViewMode.ModelProperties)
			this.ShowColumns(IdeViewMode.ModelProperties);
		// A null list returns after the columns are set up, so the grid shows the property layout
		// with no rows.
		if (properties == null)
			return;

		TemplateProperties templateProps = this.Types.Templates.GetDistinctProperties(templateId);
		this.Control.AllowEdit = true;
		// Accessor and collection properties are never shown as rows in this view.
		foreach (ModelPropertyValue value in properties.Where(p => !p.Type.IsAccessor() && !p.Type.IsCollection())) {
			// A property with no matching template entry falls back to a new TemplateProperty, so
			// the code below can read EnumType, DefaultValue and EnableVersioning without a null
			// check.
			TemplateProperty templateProp = templateProps.Find(value.Name) ?? new TemplateProperty();
			ReportRecord record = this.Control.Records.Add();

			// Items are added in column order: icon, name, display name, then the value item kept
			// in the variable item.
			ReportRecordItem item = record.AddItem(String.Empty);
			item.Icon = CmdIds.Properties;
			record.AddItem(value.Name);
			record.AddItem(value.DisplayName);
			item = record.AddItem(String.Empty);
			switch (value.Type) {
			case BaseType.Boolean:
				item.CreateEditOptions();
				item.EditOptions.AddComboButton(false);
				item.EditOptions.ConstraintEdit = false;
				item.EditOptions.SelectTextOnEdit = true;
				// The empty choice maps to -1 so that an unset boolean can be told apart from
				// False (0) and True (1).
				item.EditOptions.Constraints.Add(String.Empty, -1);
				item.EditOptions.Constraints.Add("False", 0);
				item.EditOptions.Constraints.Add("True", 1);
				item.Value = value.FormatBoolean(String.Empty);
			break;
			case BaseType.DateTime:
				item.CreateEditOptions();
				item.EditOptions.AddComboButton(false);
				item.EditOptions.SelectTextOnEdit = true;
				item.Value = value.FormatDateTime(GlobalSettings.ShortDateTimeFormat);
			break;
			case BaseType.Numeric:
				item.CreateEditOptions();
				item.EditOptions.SelectTextOnEdit = true;
				item.Value = value.FormatDouble(String.Empty);
			break;
			case BaseType.Formula:
				item.CreateEditOptions();
				item.EditOptions.AddComboButton(false);
				item.EditOptions.SelectTextOnEdit = true;
				item.Value = Strings.Trim(value.Value);
			break;
			case BaseType.String:
				item.CreateEditOptions();
				item.EditOptions.AddComboButton(false);
				item.EditOptions.MaxLength = 200;
				item.EditOptions.SelectTextOnEdit = true;
				item.Value = Strings.Trim(value.Value);
			break;
			case BaseType.Binary:
				item.CreateEditOptions();
				item.EditOptions.MaxLength = value.Size;
				item.EditOptions.SelectTextOnEdit = true;
				item.Value = Strings.Trim(value.Value);
			break;
			case BaseType.Enumeration:
				item.CreateEditOptions();
				item.EditOptions.AddComboButton(false);
				item.EditOptions.ConstraintEdit = true;
				item.EditOptions.MaxLength = value.Size;
				item.EditOptions.SelectTextOnEdit = false;
				switch (templateProp.EnumType) {
				case BaseType.Calendar:
					this.Types.PopulateTypeList(item.EditOptions, MetaType.CalendarTypes, PopulateOption.None);
				break;
				case BaseType.User:
					this.Security.PopulateSecurityList(item.EditOptions, SecurityType.Users, true, PopulateOption.None);
				break;
				case BaseType.Workgroup:
					this.Security.PopulateSecurityList(item.EditOptions, SecurityType.Workgroups, PopulateOption.None);
				break;
				default:
					// With no named list source, the template's default value is split on "·" and
					// each piece is keyed by its position. For example, "Low·Medium·High" gives
					// Low=0, Medium=1, High=2.
					item.EditOptions.Populate(new StringCollection(templateProp.DefaultValue, "·", SplitOptions.None).Select((s, i) => new KeyValuePair<string, int>(s, i)), PopulateOption.None);
				break;
				}
				// The value is set after the list is filled, because GetItemData looks the stored
				// value up in the options just added.
				item.Value = item.GetItemData(value.Value, true);
			break;
			default:
				item.Value = Strings.Trim(value.Value);
			break;
			}
			// These four empty items pad the row to the eight columns that version child rows
			// fill.
			record.AddItem(String.Empty);
			record.AddItem(String.Empty);
			record.AddItem(String.Empty);
			record.AddItem(String.Empty);
			if (templateProp.EnableVersioning) {
				ReportRecord placeholderRecord = record.Childs.Add();
				placeholderRecord.AddItem(String.Empty);
				// The BuildWaiting icon in item 1 marks this child row as the unloaded placeholder
				// that ShowModelPropertyVersions checks for.
				placeholderRecord.AddItem(String.Empty).Icon = CmdIds.BuildWaiting;
				placeholderRecord.AddItem(String.Empty);
				placeholderRecord.AddItem(String.Empty);
				placeholderRecord.AddItem(String.Empty);
				placeholderRecord.AddItem(String.Empty);
				placeholderRecord.AddItem(String.Empty);
				placeholderRecord.AddItem(String.Empty);
			}
			// Static properties are shown read-only and grayed. They still get a placeholder if
			// versioned.
			if (value.Type.IsStatic()) {
				item.Editable = false;
				record.SetGrayed(true);
			}
			item.Tag = value;
			record.Tag = value;
		}
		this.Populate();
	}

  // **********
	// ShowModelProperties
	// **********
  public void ShowModelProperties(ModelPropertyTable table, int templateId) {
		// This layout builds its own columns, so the view mode is reset before they are replaced.
		this.ShowColumns(IdeViewMode.None);
		if (table == null)
			return;

		// When no template id is given and the current search is a model-property search, the
		// template is taken from the search criteria's template code. If that code matches no
		// template, the id stays 0.
		if (templateId == 0 && this._Criteria != null && this._Criteria.Kind == SearchKind.ModelProperties) {
			Template template = this.Types.Templates.FindChild(this._Criteria.PropertyCriteria.TemplateCode);
			if (template != null)
				templateId = template.Id;
		}
		TemplateProperties templateProps = this.Types.Templates.GetDistinctProperties(templateId);
		this.Control.AllowEdit = true;
		this.Control.Columns.DeleteAll();
		// Column 0 holds the row icon, so property columns start at index 1.
		this.Control.Columns.Add(0, "Icon", 0, String.Empty, ReportColumnOption.ShowInFieldChooser);
		int col = 1;
		foreach (ModelPropertyValue value in table.Columns) {
			// Accessor columns get no column and do not advance col, as their rows get no item, so
			// each column index keeps matching the position of its item in the row.
			if (value.Type.IsAccessor()) {
				continue;
			}
			// Column index equals the property's position among non-accessor columns plus one.
			// AddModelProperties depends on this to find a value's column from its item index.
			ReportColumn column = this.Control.Columns.Add(col, value.DisplayName, 100, ReportColumnOption.Default);
			switch (value.Type) {
			case BaseType.Boolean:
				column.EditOptions.AddComboButton(true);
				column.EditOptions.ConstraintEdit = false;
				column.EditOptions.SelectTextOnEdit = true;
				column.EditOptions.Constraints.Add(String.Empty, -1);
				column.EditOptions.Constraints.Add("False", 0);
				column.EditOptions.Constraints.Add("True", 1);
			break;
			case BaseType.DateTime:
				column.EditOptions.AddComboButton(true);
				column.EditOptions.SelectTextOnEdit = true;
			break;
			case BaseType.Formula:
				column.EditOptions.AddComboButton(true);
				column.EditOptions.SelectTextOnEdit = true;
			break;
			case BaseType.String:
				column.EditOptions.AddComboButton(true);
				column.EditOptions.MaxLength = 200;
				column.EditOptions.SelectTextOnEdit = true;
			break;
			case BaseType.Binary:
				column.EditOptions.MaxLength = value.Size;
				column.EditOptions.SelectTextOnEdit = true;
			break;
			case BaseType.Enumeration:
				column.EditOptions.AddComboButton(true);
				column.EditOptions.ConstraintEdit = true;
				column.EditOptions.MaxLength = value.Size;
				column.EditOptions.SelectTextOnEdit = false;
				// The template property is looked up by id first, then by name, then replaced with
				// an empty one. This keeps the switch on EnumType free of null checks.
				TemplateProperty templateProp = templateProps.FindChild(value.Id) ?? templateProps.FindChild(value.Name) ?? new TemplateProperty();
				switch (templateProp.EnumType) {
				case BaseType.Calendar:
					this.Types.PopulateTypeList(column.EditOptions, MetaType.CalendarTypes, PopulateOption.None);
				break;
				case BaseType.User:
					this.Security.PopulateSecurityList(column.EditOptions, SecurityType.Users, true, PopulateOption.None);
				break;
				case BaseType.Workgroup:
					this.Security.PopulateSecurityList(column.EditOptions, SecurityType.Workgroups, PopulateOption.None);
				break;
				default:
					// As in the list view, the default value split on "·" becomes choices keyed by
					// position.
					column.EditOptions.Populate(new StringCollection(templateProp.DefaultValue, "·", SplitOptions.None).Select((s, i) => new KeyValuePair<string, int>(s, i)), PopulateOption.None);
				break;
				}
			break;
			}
			// The column's tag holds its property value, so a column can be traced back to its
			// property.
			column.Tag = value;
			col += 1;
		}
		this.Control.Populate();
	  // With no rows, the populate event is raised directly, because AddModelProperties would
	  // otherwise be the step that finishes populating.
	  if (table.HasRows)
		  this.AddModelProperties(table);
    else
      this.RaiseOnPopulate();
	}

	// **********
	// AddModelProperties
	// **********
	public void AddModelProperties(ModelPropertyTable table) {
	  if (table == null)
		  return;

	  // Rows are added only when the first row passes IsModelPropertyValid. Otherwise the table
	  // goes back through ShowModelProperties with template id 0 to rebuild the columns.
	  if (table.HasRows && this.IsModelPropertyValid(table.Rows[0])) {
		  foreach (ModelPropertyRow row in table.Rows) {
		    ReportRecord record = this.Control.Records.Add();
		    record.AddItem(String.Empty).Icon = CmdIds.Properties;
		    // Skipping accessors here in the same order as the column loop keeps each item's index
		    // equal to its column index.
		    foreach (ModelPropertyValue value in row.Values.Where(p => !p.Type.IsAccessor())) {
				switch (value.Type) {
				case BaseType.Boolean:
					record.AddItem(value.FormatBoolean(String.Empty)).Tag = value;
				break;
				case BaseType.DateTime:
					record.AddItem(value.FormatDateTime(GlobalSettings.ShortDateTimeFormat)).Tag = value;
				break;
				case BaseType.Numeric:
					record.AddItem(value.FormatDouble(String.Empty)).Tag = value;
				break;
				case BaseType.Enumeration:
					// An enumeration item is added first so that its Index is known. That index
					// picks the column whose options translate the stored value.
					ReportRecordItem item = record.AddItem(0);
					item.Value = this.Control.Columns[item.Index].GetItemData(value.Value, true);
					item.Tag = value;
				break;
				default:
					record.AddItem(Strings.Trim(value.Value)).Tag = value;
				break;
				}
		    }
		    // The record's tag holds the whole row, while each item's tag holds its own value.
		    record.Tag = row;
		  }
		  this.Populate();
	  }
    else
		  this.ShowModelProperties(table, 0);
	}

	// **********
	// AddModelProperty
	// **********
	public void AddModelProperty(ModelPropertyRow row) {
    // This overload passes false as the second argument of the two-argument overload.
    this.AddModelProperty(row, false);
	}
}
}
