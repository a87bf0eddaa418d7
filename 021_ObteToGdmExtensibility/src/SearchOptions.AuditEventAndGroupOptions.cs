/*
 * Builds and reads the standard search forms for audit, event and group searches on the
 * SearchOptions control. The Show methods fill the property grid pgStandard and the column tree
 * tvColumns. They rebuild both only when the grid's Tag holds a different SearchKind, and they
 * always finish by resetting view mode and selection. GetEventOptions and GetGroupOptions turn
 * either the selected tree nodes (advanced mode) or the selected property values into criteria
 * objects. Along the way they map display names to type codes and keep a leading "!" as a negation
 * marker. SetEventOptions and SetGroupOptions do the reverse, writing stored criteria back into
 * the grid and skipping blank fields; names they do not handle go to GetCriteriaOptions or
 * SetCriteriaOptions.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AxXtremePropertyGrid;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Extensibility
{
	public partial class SearchOptions : UserControl, IAppExt
	{
		/// <summary>
		/// Sets up the audit form: two grid categories for filter input, plus a matching column
		/// tree whose node keys equal the PropertyItem names.
		/// </summary>
		private void ShowAuditOptions()
		{
			// The grid Tag records which SearchKind last built the grid. Calling this again while
			// audit is already shown keeps the existing items and their entered values; any other
			// kind forces a full rebuild.
			if (Convert.ToInt32(Conversion.Val(this.pgStandard.Tag)) != (int)SearchKind.Auditing)
			{
				this.pgStandard.Tag = SearchKind.Auditing;
				this.pgStandard.Categories.Clear();
				this.tvColumns.Nodes.Clear();
				this.pgStandard.VariableItemsHeight = true;
				this.pgStandard.Categories.Clear();
				// Repainting is suspended while items are added and re-enabled after the last
				// category, so the two assignments must stay paired around the population code.
				this.pgStandard.LockRedraw = true;
				XtremePropertyGrid.PropertyGridItem detailsCategory = this.pgStandard.AddCategory("Audit Details");
				XtremePropertyGrid.PropertyGridItem item = detailsCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Uri", string.Empty);
				item.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				item.AutoComplete = true;
				item.DefaultValue = string.Empty;
				// The Tag's PropertyItem name, not the caption, is what the Get and Set methods
				// switch on, so "Action" is read as "ActionCode".
				item.Tag = new PropertyItem("Uri", BaseType.String, string.Empty);
				item = detailsCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Action", string.Empty);
				// The action choices come from the security list of audit action kinds. Unlike
				// Uri, this item also sets ConstraintEdit.
				this.Security.PopulateSecurityList(item, SecurityType.AuditActionKinds, PopulateOption.None);
				item.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				item.ConstraintEdit = true;
				item.AutoComplete = true;
				item.DefaultValue = string.Empty;
				item.Tag = new PropertyItem("ActionCode", BaseType.String, string.Empty);
				detailsCategory.Expanded = true;
				XtremePropertyGrid.PropertyGridItem modifiedCategory = this.pgStandard.AddCategory("Modified Details");
				item = modifiedCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Modified", string.Empty);
				// The Modified row carries the RangeDateTimeCommand id. It is tagged ModifiedRange
				// as a string, while its two read-only children hold the DateTime bounds
				// ModifiedFrom and ModifiedTo.
				item.Id = RangeDateTimeCommand;
				item.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				XtremePropertyGrid.PropertyGridItem rangeItem = item.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "From", string.Empty);
				rangeItem.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				rangeItem.ReadOnly = true;
				rangeItem.DefaultValue = string.Empty;
				// Description holds the enum name of BaseType.DateTime, marking the expected value
				// type of the From bound.
				rangeItem.Description = BaseType.DateTime.ToString();
				rangeItem.Tag = new PropertyItem("ModifiedFrom", BaseType.DateTime, string.Empty);
				rangeItem = item.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "To", string.Empty);
				rangeItem.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				rangeItem.ReadOnly = true;
				rangeItem.DefaultValue = string.Empty;
				rangeItem.Description = BaseType.DateTime.ToString();
				rangeItem.Tag = new PropertyItem("ModifiedTo", BaseType.DateTime, string.Empty);
				item.Expandable = false;
				item.DefaultValue = string.Empty;
				item.Tag = new PropertyItem("ModifiedRange", BaseType.String, string.Empty);
				item = modifiedCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Modified by", string.Empty);
				this.Security.PopulateSecurityList(item, SecurityType.Users, PopulateOption.None);
				// Only the combo button flag is set here, without pgiHasEdit, unlike the other
				// combo items.
				item.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				item.DefaultValue = string.Empty;
				item.Tag = new PropertyItem("User", BaseType.String, string.Empty);
				modifiedCategory.Expanded = true;
				this.pgStandard.LockRedraw = false;
				// The column tree offers Uri and ActionCode, then only ModifiedFrom (captioned
				// "Modified on") and User from the modified group; ModifiedTo has no column node.
				TreeNode detailsNode = this.tvColumns.Nodes.Add("Audit Details");
				detailsNode.Nodes.Add("Uri", "Uri").Tag = new PropertyItem("Uri", BaseType.String, string.Empty);
				detailsNode.Nodes.Add("ActionCode", "Action").Tag = new PropertyItem("ActionCode", BaseType.String, string.Empty);
				detailsNode.Expand();
				TreeNode modifiedNode = this.tvColumns.Nodes.Add("Modified Details");
				modifiedNode.Nodes.Add("ModifiedFrom", "Modified on").Tag = new PropertyItem("ModifiedFrom", BaseType.DateTime, string.Empty);
				modifiedNode.Nodes.Add("User", "Modified by").Tag = new PropertyItem("User", BaseType.String, string.Empty);
				modifiedNode.Expand();
			}
			// These two calls run on every call, including when the grid was kept.
			this.SetViewMode();
			this.ResetSelection();
		}

		/// <summary>
		/// Produces event search criteria from the current form, using tree selections in advanced
		/// mode or grid values otherwise.
		/// </summary>
		private SearchCriteria GetEventOptions()
		{
			SearchCriteria searchCriteria = new SearchCriteria(this._Kind, this._Advanced);
			if (this._Advanced)
			{
				// In advanced mode the criteria are built entirely from the selected column nodes;
				// grid values are ignored.
				searchCriteria.EventCriteria = new EventSearchCriteria(this.GetSelNodes());
				// Origin is copied from the control in both branches.
				searchCriteria.EventCriteria.Origin = this._Origin;
			}
			else
			{
				EventSearchCriteria options = new EventSearchCriteria();
				foreach (PropertyItem propertyItem in (Collection<PropertyItem>)this.GetSelProps())
				{
					switch (propertyItem.Name)
					{
						case "TypeCode":
							// A value typed as "!" plus a display name is stripped, resolved to a
							// code by display name, and re-prefixed. For example "!X" becomes "!"
							// followed by X's status code; without the prefix the code is used as
							// is.
							if (HasNotFilter(propertyItem.Value))
							{
								options.TypeCode = "!" + this.Types.EventStatusTypes.GetCode(StripNotFilter(propertyItem.Value), FindByMethod.DisplayName, "");
							}
							else
							{
								options.TypeCode = this.Types.EventStatusTypes.GetCode(propertyItem.Value, FindByMethod.DisplayName, "");
							}
							break;
						case "StartTime":
							// Start and end times go through ValueAsDateTime rather than the raw
							// string.
							options.StartTime = propertyItem.ValueAsDateTime;
							break;
						case "EndTime":
							options.EndTime = propertyItem.ValueAsDateTime;
							break;
						case "Message":
							options.Message = propertyItem.Value;
							break;
						case "User":
							options.User = propertyItem.Value;
							break;
						// Any name not listed above, such as the ModifiedRange, ModifiedFrom and
						// ModifiedTo entries, is passed to GetCriteriaOptions to fill the shared
						// fields.
						default:
							GetCriteriaOptions(options, propertyItem);
							break;
					}
				}
				searchCriteria.EventCriteria = options;
				searchCriteria.EventCriteria.Origin = this._Origin;
			}
			// Both branches assign EventCriteria before this line. StrictMatch follows the
			// QualifiedMatch flag in either mode.
			searchCriteria.EventCriteria.StrictMatch = this._Options.HasFlag(SearchOption.QualifiedMatch);
			return searchCriteria;
		}

		/// <summary>
		/// Restores saved event criteria into the form: custom criteria nodes in advanced mode,
		/// grid items otherwise.
		/// </summary>
		private void SetEventOptions(EventSearchCriteria criteria)
		{
			if (this._Advanced)
			{
				this.SetCriteriaNodes(criteria.CustomCriteria);
			}
			else
			{
				// Only grid items tagged with a PropertyItem are visited; categories and untagged
				// items are skipped.
				foreach (XtremePropertyGrid.PropertyGridItem current in from pg in this.GetPropItems()
				where pg.Tag is PropertyItem
				select pg)
				{
					PropertyItem propertyItem = (PropertyItem)current.Tag;
					switch (propertyItem.Name)
					{
						case "TypeCode":
							// A null, empty or whitespace code leaves the item untouched, so
							// whatever value it already shows stays.
							if (string.IsNullOrEmpty(Strings.Trim(criteria.TypeCode)))
							{
								break;
							}
							if (HasNotFilter(criteria.TypeCode))
							{
								// The reverse of the Get mapping: the "!" is removed, the code is
								// turned back into its display name, and the marker is put back in
								// front.
								propertyItem.Value = "!" + this.Types.EventStatusTypes.GetDisplayName(StripNotFilter(criteria.TypeCode), "");
							}
							else
							{
								propertyItem.Value = this.Types.EventStatusTypes.GetDisplayName(criteria.TypeCode, "");
							}
							// Both the tag's value and the visible grid value are set, so a later
							// GetSelProps read sees the same value the user sees.
							current.Value = propertyItem.Value;
							break;
						case "StartTime":
							// A missing start time is skipped, leaving the item's current value.
							if (criteria.StartTime.IsMissing())
							{
								break;
							}
							propertyItem.Value = criteria.StartTime.ToString();
							current.Value = propertyItem.Value;
							break;
						case "EndTime":
							if (criteria.EndTime.IsMissing())
							{
								break;
							}
							propertyItem.Value = criteria.EndTime.ToString();
							current.Value = propertyItem.Value;
							break;
						case "Message":
							if (string.IsNullOrEmpty(Strings.Trim(criteria.Message)))
							{
								break;
							}
							propertyItem.Value = criteria.Message;
							current.Value = criteria.Message;
							break;
						case "User":
							if (string.IsNullOrEmpty(Strings.Trim(criteria.User)))
							{
								break;
							}
							propertyItem.Value = criteria.User;
							current.Value = criteria.User;
							break;
						// Unmatched names go to SetCriteriaOptions, which receives both the tag
						// and the grid item.
						default:
							SetCriteriaOptions(criteria, propertyItem, current);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Sets up the event form the same way as the audit form, cached by the SearchKind.Events
		/// tag. It has status, start, end and message fields plus the same Modified group.
		/// </summary>
		private void ShowEventOptions()
		{
			if (Convert.ToInt32(Conversion.Val(this.pgStandard.Tag)) != (int)SearchKind.Events)
			{
				this.pgStandard.Tag = SearchKind.Events;
				this.pgStandard.Categories.Clear();
				this.tvColumns.Nodes.Clear();
				this.pgStandard.Categories.Clear();
				this.pgStandard.LockRedraw = true;
				XtremePropertyGrid.PropertyGridItem detailsCategory = this.pgStandard.AddCategory("Event Details");
				XtremePropertyGrid.PropertyGridItem item = detailsCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Status", string.Empty);
				// The status list is filled from EventStatusTypes. These are the display names
				// GetEventOptions later maps back to codes.
				this.Types.PopulateTypeList(item, MetaType.EventStatusTypes, PopulateOption.None);
				item.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				item.AutoComplete = true;
				item.DefaultValue = string.Empty;
				item.Tag = new PropertyItem("TypeCode", BaseType.String, string.Empty);
				item = detailsCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Start time", string.Empty);
				item.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				item.DefaultValue = string.Empty;
				// As with the range bounds, Description holds the DateTime type name for the start
				// and end items.
				item.Description = BaseType.DateTime.ToString();
				item.Tag = new PropertyItem("StartTime", BaseType.DateTime, string.Empty);
				item = detailsCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "End time", string.Empty);
				item.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				item.DefaultValue = string.Empty;
				item.Description = BaseType.DateTime.ToString();
				item.Tag = new PropertyItem("EndTime", BaseType.DateTime, string.Empty);
				// Message gets no flags and no list, so it is plain text.
				item = detailsCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Message", string.Empty);
				item.DefaultValue = string.Empty;
				item.Tag = new PropertyItem("Message", BaseType.String, string.Empty);
				detailsCategory.Expanded = true;
				XtremePropertyGrid.PropertyGridItem modifiedCategory = this.pgStandard.AddCategory("Modified Details");
				item = modifiedCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Modified", string.Empty);
				// Same range structure as the audit form: a ModifiedRange parent with read-only
				// ModifiedFrom and ModifiedTo children.
				item.Id = RangeDateTimeCommand;
				item.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				XtremePropertyGrid.PropertyGridItem rangeItem = item.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "From", string.Empty);
				rangeItem.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				rangeItem.ReadOnly = true;
				rangeItem.DefaultValue = string.Empty;
				rangeItem.Description = BaseType.DateTime.ToString();
				rangeItem.Tag = new PropertyItem("ModifiedFrom", BaseType.DateTime, string.Empty);
				rangeItem = item.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "To", string.Empty);
				rangeItem.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasEdit | XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				rangeItem.ReadOnly = true;
				rangeItem.DefaultValue = string.Empty;
				rangeItem.Description = BaseType.DateTime.ToString();
				rangeItem.Tag = new PropertyItem("ModifiedTo", BaseType.DateTime, string.Empty);
				item.Expandable = false;
				item.DefaultValue = string.Empty;
				item.Tag = new PropertyItem("ModifiedRange", BaseType.String, string.Empty);
				item = modifiedCategory.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Modified by", string.Empty);
				this.Security.PopulateSecurityList(item, SecurityType.Users, PopulateOption.None);
				item.Flags = XtremePropertyGrid.PropertyItemFlags.pgiHasComboButton;
				item.DefaultValue = string.Empty;
				item.Tag = new PropertyItem("User", BaseType.String, string.Empty);
				modifiedCategory.Expanded = true;
				this.pgStandard.LockRedraw = false;
				// The column tree lists all four event detail fields, then ModifiedFrom and User
				// from the modified group.
				TreeNode detailsNode = this.tvColumns.Nodes.Add("Event Details");
				detailsNode.Nodes.Add("TypeCode", "Status").Tag = new PropertyItem("TypeCode", BaseType.String, string.Empty);
				detailsNode.Nodes.Add("StartTime", "Start time").Tag = new PropertyItem("StartTime", BaseType.DateTime, string.Empty);
				detailsNode.Nodes.Add("EndTime", "End time").Tag = new PropertyItem("EndTime", BaseType.DateTime, string.Empty);
				detailsNode.Nodes.Add("Message", "Message").Tag = new PropertyItem("Message", BaseType.String, string.Empty);
				detailsNode.Expand();
				TreeNode modifiedNode = this.tvColumns.Nodes.Add("Modified Details");
				modifiedNode.Nodes.Add("ModifiedFrom", "Modified on").Tag = new PropertyItem("ModifiedFrom", BaseType.DateTime, string.Empty);
				modifiedNode.Nodes.Add("User", "Modified by").Tag = new PropertyItem("User", BaseType.String, string.Empty);
				modifiedNode.Expand();
			}
			// Runs whether or not the grid was rebuilt.
			this.SetViewMode();
			this.ResetSelection();
		}

		/// <summary>
		/// Produces group search criteria. Unlike events, no Origin is set in either branch.
		/// </summary>
		private SearchCriteria GetGroupOptions()
		{
			SearchCriteria searchCriteria = new SearchCriteria(this._Kind, this._Advanced);
			if (this._Advanced)
			{
				// Advanced mode builds the criteria solely from the selected column nodes.
				searchCriteria.GroupCriteria = new GroupSearchCriteria(this.GetSelNodes());
			}
			else
			{
				GroupSearchCriteria options = new GroupSearchCriteria();
				foreach (PropertyItem propertyItem in (Collection<PropertyItem>)this.GetSelProps())
				{
					switch (propertyItem.Name)
					{
						// Group type display names are mapped to codes through GroupTypes, keeping
						// a leading "!" as in the event search.
						case "TypeCode":
							if (HasNotFilter(propertyItem.Value))
							{
								options.TypeCode = "!" + this.Types.GroupTypes.GetCode(StripNotFilter(propertyItem.Value), FindByMethod.DisplayName, "");
							}
							else
							{
								options.TypeCode = this.Types.GroupTypes.GetCode(propertyItem.Value, FindByMethod.DisplayName, "");
							}
							break;
						// Code, Name, Description and CreatedBy are copied as typed, with no
						// lookup.
						case "Code":
							options.Code = propertyItem.Value;
							break;
						case "Name":
							options.Name = propertyItem.Value;
							break;
						case "Description":
							options.Description = propertyItem.Value;
							break;
						case "CreatedBy":
							options.CreatedBy = propertyItem.Value;
							break;
						case "IdentityTypeCode":
							// The branch order is reversed compared with TypeCode, but the result
							// is the same. The plain name maps through IdentityTypes, and a "!"
							// value is stripped, mapped, and re-prefixed.
							if (!HasNotFilter(propertyItem.Value))
							{
								options.IdentityTypeCode = this.Types.IdentityTypes.GetCode(propertyItem.Value, FindByMethod.DisplayName, "");
							}
							else
							{
								options.IdentityTypeCode = "!" + this.Types.IdentityTypes.GetCode(StripNotFilter(propertyItem.Value), FindByMethod.DisplayName, "");
							}
							break;
						default:
							GetCriteriaOptions(options, propertyItem);
							break;
					}
				}
				searchCriteria.GroupCriteria = options;
			}
			// GroupCriteria is assigned in both branches, so it is set before StrictMatch is
			// applied.
			searchCriteria.GroupCriteria.StrictMatch = this._Options.HasFlag(SearchOption.QualifiedMatch);
			return searchCriteria;
		}

		/// <summary>
		/// Restores saved group criteria into the form, mirroring SetEventOptions.
		/// </summary>
		private void SetGroupOptions(GroupSearchCriteria criteria)
		{
			if (this._Advanced)
			{
				this.SetCriteriaNodes(criteria.CustomCriteria);
			}
			else
			{
				foreach (XtremePropertyGrid.PropertyGridItem current in from pg in this.GetPropItems()
				where pg.Tag is PropertyItem
				select pg)
				{
					PropertyItem propertyItem = (PropertyItem)current.Tag;
					switch (propertyItem.Name)
					{
						case "TypeCode":
							// Blank type codes are skipped, so the grid keeps its current value
							// for that field.
							if (string.IsNullOrEmpty(Strings.Trim(criteria.TypeCode)))
							{
								break;
							}
							if (HasNotFilter(criteria.TypeCode))
							{
								propertyItem.Value = "!" + this.Types.GroupTypes.GetDisplayName(StripNotFilter(criteria.TypeCode), "");
							}
							else
							{
								propertyItem.Value = this.Types.GroupTypes.GetDisplayName(criteria.TypeCode, "");
							}
							current.Value = propertyItem.Value;
							break;
						case "Code":
							// Each text field is written only when it holds non-whitespace
							// content. The same value goes to both the tag and the grid item.
							if (string.IsNullOrEmpty(Strings.Trim(criteria.Code)))
							{
								break;
							}
							propertyItem.Value = criteria.Code;
							current.Value = criteria.Code;
							break;
						case "Name":
							if (string.IsNullOrEmpty(Strings.Trim(criteria.Name)))
							{
								break;
							}
							propertyItem.Value = criteria.Name;
							current.Value = criteria.Name;
							break;
						case "Description":
							if (string.IsNullOrEmpty(Strings.Trim(criteria.Description)))
							{
								break;
							}
							propertyItem.Value = criteria.Description;
							current.Value = criteria.Description;
							break;
						case "CreatedBy":
							if (string.IsNullOrEmpty(Strings.Trim(criteria.CreatedBy)))
							{
								break;
							}
							propertyItem.Value = criteria.CreatedBy;
							current.Value = criteria.CreatedBy;
							break;
						case "IdentityTypeCode":
							// The identity type is skipped when blank; otherwise it is shown as
							// its display name, with any "!" kept in front.
							if (string.IsNullOrEmpty(Strings.Trim(criteria.IdentityTypeCode)))
							{
								break;
							}
							if (!HasNotFilter(criteria.IdentityTypeCode))
							{
								propertyItem.Value = this.Types.IdentityTypes.GetDisplayName(criteria.IdentityTypeCode, "");
							}
							else
							{
								propertyItem.Value = "!" + this.Types.IdentityTypes.GetDisplayName(StripNotFilter(criteria.IdentityTypeCode), "");
							}
							current.Value = propertyItem.Value;
							break;
						// Names not handled here are passed to SetCriteriaOptions with the group
						// criteria.
						default:
							SetCriteriaOptions(criteria, propertyItem, current);
							break;
					}
				}
			}
		}
	}
}
