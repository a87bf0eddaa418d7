/*
 * Loads a saved model search into the search form's property grid so that the form shows the
 * criteria it was given. In advanced mode the custom criteria are handed to SetCriteriaNodes and
 * the grid is not touched. Otherwise each grid item whose Tag holds a PropertyItem is matched by
 * the property's name to one field of the criteria. Blank fields are skipped. Coded fields are
 * shown as display names, with a leading "!" for negated filters, and free-text fields are copied
 * as they are. Any property name not listed here is passed to SetCriteriaOptions.
 */
namespace ObteTo.Gdm.Extensibility
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using ObteTo.Gdm.API;
	using ObteTo.Gdm.Base;
	using ObteTo.Gdm.Core;

	public partial class SearchOptions : IAppExt
	{
		// ********************************************************************
		#region Private Methods
		// ********************************************************************
		private void SetModelOptions(ModelSearchCriteria criteria)
		{
			// _Advanced picks one of the two loading paths; the early return means the property
			// grid keeps whatever values it already had when advanced criteria are loaded.
			if (_Advanced)
			{
				SetCriteriaNodes(criteria.CustomCriteria);
				return;
			}
			
			// Only items tagged with a PropertyItem are visited, so the cast below cannot fail and
			// untagged grid rows are never changed.
			foreach (XtremePropertyGrid.PropertyGridItem pg in GetPropItems().Where(pg => pg.Tag is PropertyItem))
			{
				PropertyItem prop = (PropertyItem)pg.Tag;
				
				switch (prop.Name)
				{
					case "SupplierCode":
						// A value that Strings.Trim reduces to empty counts as unset; continue
						// moves to the next grid item and leaves this one's current value in
						// place.
						if (string.IsNullOrEmpty(Strings.Trim(criteria.SupplierCode))) continue;
						// For a negated filter the marker is removed first so the lookup sees the
						// bare code, then "!" is put in front of the display name. A code with
						// display name "Alpha" becomes "!Alpha" when negated and "Alpha" when not.
						prop.Value = HasNotFilter(criteria.SupplierCode)
							? "!" + Types.DataSuppliers.GetDisplayName(StripNotFilter(criteria.SupplierCode))
							: Types.DataSuppliers.GetDisplayName(criteria.SupplierCode);
						// The grid cell is given the same value as the PropertyItem, so what the
						// user sees matches the item the grid is built from.
						pg.Value = prop.Value;
						break;
					case "ContentCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.ContentCode))) continue;
						prop.Value = HasNotFilter(criteria.ContentCode)
							? "!" + Types.DataSuppliers.GetContentDisplayName(StripNotFilter(criteria.ContentCode))
							: Types.DataSuppliers.GetContentDisplayName(criteria.ContentCode);
						pg.Value = prop.Value;
						break;
					case "DataPackageCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.DataPackageCode))) continue;
						prop.Value = HasNotFilter(criteria.DataPackageCode)
							? "!" + Types.DataPackages.GetDisplayName(StripNotFilter(criteria.DataPackageCode))
							: Types.DataPackages.GetDisplayName(criteria.DataPackageCode);
						pg.Value = prop.Value;
						break;
					case "DatasetPackageCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.DatasetPackageCode))) continue;
						prop.Value = HasNotFilter(criteria.DatasetPackageCode)
							? "!" + Types.DataPackages.GetDatasetPackageDisplayName(StripNotFilter(criteria.DatasetPackageCode))
							: Types.DataPackages.GetDatasetPackageDisplayName(criteria.DatasetPackageCode);
						pg.Value = prop.Value;
						break;
					case "LinkTypeCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.LinkTypeCode))) continue;
						prop.Value = HasNotFilter(criteria.LinkTypeCode)
							? "!" + Types.LinkTypes.GetDisplayName(StripNotFilter(criteria.LinkTypeCode))
							: Types.LinkTypes.GetDisplayName(criteria.LinkTypeCode);
						pg.Value = prop.Value;
						break;
					case "Category":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.Category))) continue;
						prop.Value = HasNotFilter(criteria.Category)
							? "!" + Types.Categories.GetDisplayName(StripNotFilter(criteria.Category))
							: Types.Categories.GetDisplayName(criteria.Category);
						pg.Value = prop.Value;
						break;
					// Code is copied verbatim with no negation handling or name lookup, so any
					// marker in it stays as typed.
					case "Code":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.Code))) continue;
						prop.Value = criteria.Code;
						pg.Value = criteria.Code;
						break;
					case "TypeCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.TypeCode))) continue;
						prop.Value = HasNotFilter(criteria.TypeCode)
							? "!" + Types.ModelTypes.GetDisplayName(StripNotFilter(criteria.TypeCode))
							: Types.ModelTypes.GetDisplayName(criteria.TypeCode);
						pg.Value = prop.Value;
						break;
					// Name, Alias, Description and ProfileName are free text and are copied
					// unchanged to both the item and the cell.
					case "Name":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.Name))) continue;
						prop.Value = criteria.Name;
						pg.Value = criteria.Name;
						break;
					case "Alias":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.Alias))) continue;
						prop.Value = criteria.Alias;
						pg.Value = criteria.Alias;
						break;
					case "Description":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.Description))) continue;
						prop.Value = criteria.Description;
						pg.Value = criteria.Description;
						break;
					case "ProfileName":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.ProfileName))) continue;
						prop.Value = criteria.ProfileName;
						pg.Value = criteria.ProfileName;
						break;
					case "ProfileTypeCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.ProfileTypeCode))) continue;
						prop.Value = HasNotFilter(criteria.ProfileTypeCode)
							? "!" + Types.DataTypes.GetDisplayName(StripNotFilter(criteria.ProfileTypeCode))
							: Types.DataTypes.GetDisplayName(criteria.ProfileTypeCode);
						pg.Value = prop.Value;
						break;
					case "Currency":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.Currency))) continue;
						prop.Value = criteria.Currency;
						pg.Value = criteria.Currency;
						break;
					case "QuotingCalendarCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.QuotingCalendarCode))) continue;
						prop.Value = HasNotFilter(criteria.QuotingCalendarCode)
							? "!" + Types.CalendarTypes.GetDisplayName(StripNotFilter(criteria.QuotingCalendarCode))
							: Types.CalendarTypes.GetDisplayName(criteria.QuotingCalendarCode);
						pg.Value = prop.Value;
						break;
					case "RolloverCalendarCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.RolloverCalendarCode))) continue;
						prop.Value = HasNotFilter(criteria.RolloverCalendarCode)
							? "!" + Types.CalendarTypes.GetDisplayName(StripNotFilter(criteria.RolloverCalendarCode))
							: Types.CalendarTypes.GetDisplayName(criteria.RolloverCalendarCode);
						pg.Value = prop.Value;
						break;
					case "Unit":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.Unit))) continue;
						prop.Value = HasNotFilter(criteria.Unit)
							? "!" + Types.Units.GetDisplayName(StripNotFilter(criteria.Unit))
							: Types.Units.GetDisplayName(criteria.Unit);
						pg.Value = prop.Value;
						break;
					case "TimeZone":
						if (!string.IsNullOrEmpty(Strings.Trim(criteria.TimeZone)))
						{
							prop.Value = HasNotFilter(criteria.TimeZone)
								? "!" + ObteTo.Gdm.Base.TimeZone.GetDisplayName(StripNotFilter(criteria.TimeZone))
								: ObteTo.Gdm.Base.TimeZone.GetDisplayName(criteria.TimeZone);
							pg.Value = prop.Value;
						}

						if (string.IsNullOrEmpty(Strings.Trim(criteria.TimeZone))) continue;
						prop.Value = criteria.TimeZone;
						pg.Value = criteria.TimeZone;
						break;
					case "VersionTypeId":
						// Zero or a negative id counts as unset. The PropertyItem stores the id as
						// a string while the grid cell gets the integer itself.
						if (criteria.VersionTypeId <= 0) continue;
						prop.Value = criteria.VersionTypeId.ToString();
						pg.Value = criteria.VersionTypeId;
						break;
					// The version text fields and the modification fields below follow the
					// free-text pattern: skip when blank, otherwise copy unchanged.
					case "VersionName":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.VersionName))) continue;
						prop.Value = criteria.VersionName;
						pg.Value = criteria.VersionName;
						break;
					case "VersionResource":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.VersionResource))) continue;
						prop.Value = criteria.VersionResource;
						pg.Value = criteria.VersionResource;
						break;
					case "VersionSource":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.VersionSource))) continue;
						prop.Value = criteria.VersionSource;
						pg.Value = criteria.VersionSource;
						break;
					case "ModifiedBy":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.ModifiedBy))) continue;
						prop.Value = criteria.ModifiedBy;
						pg.Value = criteria.ModifiedBy;
						break;
					case "ModifiedReason":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.ModifiedReason))) continue;
						prop.Value = criteria.ModifiedReason;
						pg.Value = criteria.ModifiedReason;
						break;
					// Identity types follow the lookup pattern, so a negated code is shown as "!"
					// plus the identity type's display name.
					case "IdentityTypeCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.IdentityTypeCode))) continue;
						prop.Value = HasNotFilter(criteria.IdentityTypeCode)
							? "!" + Types.IdentityTypes.GetDisplayName(StripNotFilter(criteria.IdentityTypeCode))
							: Types.IdentityTypes.GetDisplayName(criteria.IdentityTypeCode);
						pg.Value = prop.Value;
						break;
					case "GroupCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.GroupCode))) continue;
						// Group codes have no display-name lookup. A negated code is rebuilt as
						// "!" plus the stripped code, so the grid shows a single "!" followed by
						// the bare code.
						prop.Value = HasNotFilter(criteria.GroupCode) ? "!" + StripNotFilter(criteria.GroupCode) : criteria.GroupCode;
						pg.Value = prop.Value;
						break;
					case "TemplateCode":
						if (string.IsNullOrEmpty(Strings.Trim(criteria.TemplateCode))) continue;
						// Template codes are handled like group codes, with only the negation
						// prefix put back and no lookup.
						prop.Value = HasNotFilter(criteria.TemplateCode) ? "!" + StripNotFilter(criteria.TemplateCode) : criteria.TemplateCode;
						pg.Value = prop.Value;
						break;
					case "SampleOf":
						// A sample value that IsBetween rejects for the 0 to 100 range is skipped.
						// A value it accepts is stored as text on the PropertyItem and as a number
						// on the grid cell.
						if (!criteria.SampleOf.IsBetween(0.0, 100.0)) continue;
						prop.Value = criteria.SampleOf.ToString();
						pg.Value = criteria.SampleOf;
						break;
					default:
						// Every property name without its own case goes to SetCriteriaOptions with
						// the same criteria, item and cell. That method decides whether and how
						// that row is filled.
						SetCriteriaOptions(criteria, prop, pg);
						break;
				}
			}
		}
		#endregion
	}
}
