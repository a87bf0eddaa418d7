/*
 * Fills and refreshes the browser's report grid with three kinds of rows: model property rows,
 * single model property values, and the links from one model to others. It also turns a group,
 * template, formula, category, supplier, package or type into a model search. Each record keeps
 * its source object in Tag. The Sel* properties and the Update* methods read that Tag back to find
 * the selected record and rewrite its cells. The fill and update methods check the current
 * _ViewMode first, and for property rows they also check that the grid's columns match the row's
 * values by id; on a mismatch they return without touching the grid. Adds finish with
 * Control.Populate and RaiseOnPopulate, and the ShowModelLinks overloads clear the grid before
 * adding.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.WebSockets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
	public partial class IdeBrowserExt: IdeBrowser, IAppExt, IApp, IGdmAPI, IGdmBaseAPI
	{
		#region Model Properties

		/// <summary>
		/// Appends one record for a property row: cell 0 holds the icon, then there is one cell per
		/// non-accessor value, each tagged with its value. When selected is true, cell 1 is opened
		/// for editing after the grid is populated. A null row or a row whose values don't match
		/// the columns adds nothing.
		/// </summary>
		public void AddModelProperty(ModelPropertyRow row, bool selected)
		{
			if (row == null || !IsModelPropertyValid(row))
			{
				return;
			}

			var record = Control.Records.Add();
			record.AddItem(string.Empty).Icon = 1218;

			// i tracks the column of the current value, starting after the icon column; with
			// values [Boolean, Enumeration, String] the enumeration lands in column 2 and is
			// looked up in that column's list.
			var i = 1;
			foreach (ModelPropertyValue value in row.Values.Where(p => !p.Type.IsAccessor()))
			{
				switch (value.Type)
				{
					case BaseType.Boolean:
						record.AddItem(value.FormatBoolean("")).Tag = value;
						break;

					case BaseType.DateTime:
						record.AddItem(value.FormatDateTime(GlobalSettings.ShortDateTimeFormat)).Tag = value;
						break;

					case BaseType.Numeric:
						record.AddItem(value.FormatDouble("")).Tag = value;
						break;

					case BaseType.Enumeration:
						record.AddItem(Control.Columns.get_Column(i).GetItemData(value.Value, true)).Tag = value;
						break;

					default:
						record.AddItem(Strings.Trim(value.Value)).Tag = value;
						break;
				}
				i++;
			}
			// SelModelPropertyRow and UpdateModelProperty(row) read this Tag back.
			record.Tag = row;

			// The grid is populated before EditColumn, so the new record is already shown as a row
			// when editing starts.
			Control.Populate();
			if (selected)
			{
				this.EditColumn(record, 1);
			}
			this.RaiseOnPopulate();
		}

		/// <summary>
		/// Rewrites the selected record only in Models view, and only when its Tag equals this
		/// value; in any other view SelModelProperty is null, so the method returns. Cell 1 gets
		/// the value's name and cell 2 its formatted value.
		/// </summary>
		public void UpdateModelProperty(ModelPropertyValue value)
		{
			if (value == null)
			{
				return;
			}
			var model_value = SelModelProperty;
			if (model_value == null || !model_value.Equals(value))
			{
				return;
			}
			var record = GetSelRecord();
			record[1].Value = value.Name;
			var item = record[2];
			switch (value.Type)
			{
				case BaseType.Boolean:
					item.Value = value.FormatBoolean("");
					break;

				case BaseType.DateTime:
					item.Value = value.FormatDateTime(GlobalSettings.ShortDateTimeFormat);
					break;

				case BaseType.Numeric:
					item.Value = value.FormatDouble("");
					break;

				case BaseType.Enumeration:
					// Enum cells hold the item data looked up from the cell's list, not the raw
					// text. AddModelProperty sets them the same way through the column.
					item.Value = record[2].GetItemData(value.Value, true);
					break;

				default:
					item.Value = Strings.Trim(value.Value);
					break;
			}
			Populate();
		}

		/// <summary>
		/// Counterpart of AddModelProperty for an existing row; the column check runs first, so the
		/// selected record is never touched when the grid shape differs from the row.
		/// </summary>
		public void UpdateModelProperty(ModelPropertyRow row)
		{
			if (row == null || !IsModelPropertyValid(row))
			{
				return;
			}

			// Writes into the selected record only when it holds this same row.
			// Cells are rewritten in place and re-tagged with the new values.
			var sel_row = SelModelPropertyRow;
			if (sel_row == null || !sel_row.Equals(row))
			{
				return;
			}
			var record = GetSelRecord();

			var i = 1;
			foreach (var value in row.Values.Where(p => !p.Type.IsAccessor()))
			{
				// Cell 0 is the icon, so value k (accessors have no cell) lands in cell k+1.
				// IsModelPropertyValid has already checked that the counts match.
				var item = record[i];
				switch (value.Type)
				{
					case BaseType.Boolean:
						item.Value = value.FormatBoolean("");
						break;

					case BaseType.DateTime:
						item.Value = value.FormatDateTime(GlobalSettings.ShortDateTimeFormat);
						break;

					case BaseType.Numeric:
						item.Value = value.FormatDouble("");
						break;

					case BaseType.Enumeration:
						item.Value = Control.Columns.get_Column(i).GetItemData(value.Value, true);
						break;

					default:
						item.Value = Strings.Trim(value.Value);
						break;
				}
				// The Tag is replaced with the new value object, so later reads of the cell's Tag
				// see the updated value.
				record[i].Tag = value;
				i++;
			}

			Control.Populate();
		}

		/// <summary>
		/// Returns true only in view None when the column count equals the non-accessor value count
		/// plus one and each column i's Tag has the same Id as value i-1; for example, 3
		/// non-accessor values need 4 columns whose tags match them in order.
		/// </summary>
		private bool IsModelPropertyValid(ModelPropertyRow row)
		{
			//first column is the model name/link; the property table's view, which ShowModelProperties
			// and the table search show in mode None, has no column for an accessor value
			var values = row?.Values.Where(p => !p.Type.IsAccessor()).ToArray();
			// row == null is tested before values.Length, because values is null whenever row is
			// null.
			if (_ViewMode != IdeViewMode.None || row == null || Control.Columns.Count != values.Length + 1)
			{
				return false;
			}
			for (var i = 1; i < Control.Columns.Count; i++)
			{
				var value = Control.Columns.get_Column(i).Tag as ModelPropertyValue;
				if (value == null || value.Id != values[i - 1].Id)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same check against a plain set of values, but it requires Models view; columns[i - 1] is
		/// compared by Id with the Tag of column i.
		/// </summary>
		private bool IsModelPropertyValid(ModelPropertyValues columns)
		{
			//first column is the model name/link
			if (_ViewMode != IdeViewMode.Models || columns == null || Control.Columns.Count != columns.Count + 1)
			{
				return false;
			}
			for (var i = 1; i < Control.Columns.Count; i++)
			{
				var value = Control.Columns.get_Column(i).Tag as ModelPropertyValue;
				if (value == null || value.Id != columns[i - 1].Id)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Null outside view None, and also when the selected record's Tag is not a
		/// ModelPropertyRow.
		/// </summary>
		public ModelPropertyRow SelModelPropertyRow => (_ViewMode == IdeViewMode.None) ? GetSelRecord()?.Tag as ModelPropertyRow : null;

		public IEnumerable<int> GetSelModelPropertyRowIds(TriState selected = TriState.Default)
		{
			return GetSelModelPropertyRows(selected).GetIds();
		}

		public IEnumerable<string> GetSelModelPropertyRowUris(TriState selected = TriState.Default)
		{
			return GetSelModelPropertyRows(selected).GetUris();
		}

		/// <summary>
		/// Outside view None an empty array is returned, so callers get no rows while the grid
		/// holds other kinds of records.
		/// </summary>
		public IEnumerable<ModelPropertyRow> GetSelModelPropertyRows(TriState selected = TriState.Default)
		{
			return (_ViewMode != IdeViewMode.None) ? new ModelPropertyRow[0] : GetSelItems<ModelPropertyRow>(selected);
		}

		/// <summary>
		/// Null outside Models view, and also when the selected record's Tag is not a
		/// ModelPropertyValue.
		/// </summary>
		public ModelPropertyValue SelModelProperty => (_ViewMode == IdeViewMode.Models) ? GetSelRecord()?.Tag as ModelPropertyValue : null;

		public IEnumerable<int> GetSelModelPropertyIds(TriState selected = TriState.Default)
		{
			return GetSelModelProperties(selected).GetIds();
		}

		public IEnumerable<ModelPropertyValue> GetSelModelProperties(TriState selected = TriState.Default)
		{
			return (_ViewMode != IdeViewMode.Models) ? new ModelPropertyValue[0] : GetSelItems<ModelPropertyValue>(selected);
		}

		#endregion
		#region Model Links

		/// <summary>
		/// The ShowModelLinks overloads chain: an id or uri resolves to a ModelInfo, the model's
		/// links are fetched, the target models are fetched, and finally the grid is cleared and
		/// refilled.
		/// </summary>
		public void ShowModelLinks(int id)
		{
			ShowModelLinks(API.GetModelInfo(id));
		}

		public void ShowModelLinks(string uri)
		{
			ShowModelLinks(API.GetModelInfo(uri));
		}

		public void ShowModelLinks(ModelInfo model)
		{
			// If the id or uri resolves to null, no links are fetched and the view ends up empty.
			ShowModelLinks(model, (model != null) ? API.GetLinksFromModel(model.Id) : null);
		}

		public void ShowModelLinks(ModelInfo model, ModelLinks links)
		{
			// Target models are fetched once per distinct ToModelId; when links is null or empty
			// an empty ModelInfos is passed on, and the grid ends up empty.
			ShowModelLinks(model, ((links != null) && (links.Count > 0)) ? API.GetModelInfos(links.SelectDistinct(p => p.ToModelId)) : new ModelInfos(), links);
		}

		public void ShowModelLinks(ModelInfo fromModel, ModelInfos toModels, ModelLinks links)
		{
			Clear();
			AddModelLinks(fromModel, toModels, links);
		}

		/// <summary>
		/// Columns are switched to ModelLinks first, so the grid shows that layout even when an
		/// argument is null and nothing is added. Cell layout: 0 icon, 1 shield, 2 importance, 3
		/// status, 4 id, 5 name, 6 type, 7 category, 8 code, 9 uri, 10 description, 11 link type,
		/// 12 link description. UpdateModelLinks and UpdateModelLink rewrite cells 11 and 12 by
		/// these indexes.
		/// </summary>
		public void AddModelLinks(ModelInfo fromModel, ModelInfos toModels, ModelLinks links)
		{
			if (_ViewMode != IdeViewMode.ModelLinks)
			{
				ShowColumns(IdeViewMode.ModelLinks);
			}
			if (fromModel == null || toModels == null || links == null || Aborted)
			{
				return;
			}

			// The lookup lists are read once before the loop rather than once per target.
			var types = Data.ModelTypes;
			var link_types = Data.LinkTypes;
			var categories = Data.Categories;
			var columnShield = false;

			foreach (var toModel in toModels)
			{
				// The link is looked up by a "modellink" uri built from the from-model id and the
				// to-model id; a target with no matching link gets no record.
				var link = links.Find(UriBase.GetUri("modellink", new[] { fromModel.Id.ToString(), toModel.Id.ToString() }), FindByMethod.Uri, int.MinValue, true);
				if (link != null)
				{
					var record = Control.Records.Add();
					record.AddItem(string.Empty).Icon = 1317;

					// columnShield becomes true as soon as any record sets a shield, and it then
					// stays true.
					if (record.AddItem(string.Empty).SetColumnShield(toModel.Permission))
					{
						columnShield = true;
					}

					record.AddItem(string.Empty).SetModelImportance(categories.GetImportance(toModel.Category, 0));

					record.AddItem(string.Empty).SetModelStatus(toModel.Status);
					record.AddItem(toModel.Id);
					record.AddItem(Strings.Trim(toModel.Name));
					record.AddItem(Strings.Trim(types.GetDisplayName(toModel.TypeId, string.Empty)));
					record.AddItem(Strings.Trim(categories.GetDisplayName(toModel.Category, string.Empty)));
					record.AddItem(Strings.Trim(toModel.Code));
					record.AddItem(Strings.Trim(toModel.Uri));
					record.AddItem(Strings.Trim(toModel.Description));
					// An unknown link type id falls back to a new LinkType, so type.Name is read
					// from an object rather than from null.
					var type = link_types.Find(link.TypeId) ?? new LinkType();
					record.AddItem(Strings.Trim(type.Name));
					record.AddItem(Strings.Trim(link.Description));
					record.Tag = toModel;
				}
				// Aborted is checked after each target, so the records added before an abort are
				// still populated.
				if (Aborted)
				{
					break;
				}
			}
			// Column 1, the shield column, is shown only when at least one record set a shield.
			Control.Columns.Find(1).Visible = columnShield;
			Control.Populate();
			this.RaiseOnPopulate();
		}

		public void AddModelLink(ModelInfo fromModel, ModelInfo toModel, ModelLink link)
		{
			AddModelLink(fromModel, toModel, link, false);
		}

		/// <summary>
		/// Adds a single link record with the same cell layout as AddModelLinks. The shield cell
		/// stays empty and column 1's visibility is left unchanged, and importance is read from
		/// Types.Categories rather than Data.Categories. When selected is true, the row is selected
		/// after populate.
		/// </summary>
		public void AddModelLink(ModelInfo fromModel, ModelInfo toModel, ModelLink link, bool selected)
		{
			if (_ViewMode != IdeViewMode.ModelLinks)
			{
				ShowColumns(IdeViewMode.ModelLinks);
			}
			if (fromModel == null || toModel == null || link == null)
			{
				return;
			}

			var record = Control.Records.Add();
			record.AddItem(string.Empty).Icon = 1317;

			record.AddItem(string.Empty);
			record.AddItem(string.Empty).SetModelImportance(Types.Categories.GetImportance(toModel.Category, 0));

			record.AddItem(string.Empty).SetModelStatus(toModel.Status);
			record.AddItem(toModel.Id);
			record.AddItem(Strings.Trim(toModel.Name));
			record.AddItem(Strings.Trim(Data.ModelTypes.GetDisplayName(toModel.TypeId, string.Empty)));
			record.AddItem(Strings.Trim(Data.Categories.GetDisplayName(toModel.Category, string.Empty)));
			record.AddItem(Strings.Trim(toModel.Code));
			record.AddItem(Strings.Trim(toModel.Uri));
			record.AddItem(Strings.Trim(toModel.Description));
			var type = Data.LinkTypes.Find(link.TypeId) ?? new LinkType();
			record.AddItem(Strings.Trim(type.Name));
			record.AddItem(Strings.Trim(link.Description));
			record.Tag = toModel;

			Control.Populate();
			if (selected)
			{
				SelectRow(record);
			}
			this.RaiseOnPopulate();
		}

		/// <summary>
		/// The view mode is tested as a flag. Each selected row's link is found again by its
		/// "modellink" uri, and its cells 11 and 12 are rewritten; selected rows whose link is not
		/// in links keep their cells.
		/// </summary>
		public void UpdateModelLinks(ModelInfo fromModel, ModelLinks links)
		{
			if (((_ViewMode & IdeViewMode.ModelLinks) != IdeViewMode.ModelLinks) || fromModel == null || links == null)
			{
				return;
			}

			var link_types = Data.LinkTypes;
			foreach (ReportRow row in SelRows)
			{
				var record = row.Record;
				var toModel = record.Tag as ModelInfo;
				var link = links.Find(UriBase.GetUri("modellink", new[] { fromModel.Id.ToString(), toModel.Id.ToString() }), FindByMethod.Uri, int.MinValue, true);
				if (link != null)
				{
					var type = link_types.Find(link.TypeId) ?? new LinkType();
					record[11].Value = Strings.Trim(type.Name);
					record[12].Value = Strings.Trim(link.Description);
				}
			}
			Populate();
		}

		/// <summary>
		/// The selected record is updated only when its model is the link's target and the link
		/// starts at fromModel.
		/// </summary>
		public void UpdateModelLink(ModelInfo fromModel, ModelInfo toModel, ModelLink link)
		{
			if (((_ViewMode & IdeViewMode.ModelLinks) != IdeViewMode.ModelLinks) || fromModel == null || toModel == null || link == null)
			{
				return;
			}
			var record = GetSelRecord();
			var model = record?.Tag as ModelInfo;
			if ((model == null) || (link.FromModelId != fromModel.Id) || (link.ToModelId != model.Id))
			{
				return;
			}
			var type = Data.LinkTypes.Find(link.TypeId) ?? new LinkType();
			record[11].Value = Strings.Trim(type.Name);
			record[12].Value = Strings.Trim(link.Description);
			Populate();
		}

		#endregion
		#region Misc

		/// <summary>
		/// Clears the grid, then adds the given models.
		/// </summary>
		public void ShowModels(ModelInfos models)
		{
			Clear();
			AddModels(models);
		}

		public void ShowModels(GroupInfo group, GroupModelKind kind)
		{
			if (group == null)
			{
				return;
			}
			// GroupCode is the group type's code, a slash, then the group's code; an unknown type
			// id gives the empty default, so a group code "B" becomes "/B".
			var index = new ModelSearchCriteria()
			{
				GroupCode = Types.GroupTypes.GetCode(group.TypeId, string.Empty) + "/" + group.Code
			};
			// kind chooses between a GroupModels search and a GroupConstituents search over the
			// same criteria.
			ShowResults((kind == GroupModelKind.GroupModels) ? new SearchCriteria(index, SearchKind.GroupModels) : new SearchCriteria(index, SearchKind.GroupConstituents));
		}

		public void ShowModels(Template template, bool onlyModels = false)
		{
			if (template == null)
			{
				return;
			}
			// IsView is false here and true in the TemplateView overload below, which is the only
			// difference between the two searches.
			var criteria = new PropertySearchCriteria()
			{
				TemplateCode = template.Code,
				OnlyModels = onlyModels,
				IsView = false
			};
			ShowResults(new SearchCriteria(criteria));
		}

		public void ShowModels(TemplateView view, bool onlyModels = false)
		{
			if (view == null)
			{
				return;
			}
			var criteria = new PropertySearchCriteria()
			{
				TemplateCode = view.Code,
				OnlyModels = onlyModels,
				IsView = true
			};
			ShowResults(new SearchCriteria(criteria));
		}

		public void ShowModels(FormulaInfo formula)
		{
			if (formula == null)
			{
				return;
			}
			var criteria = new ModelSearchCriteria()
			{
				Formula = formula.Uri
			};
			// Models are searched by the formula's uri with SearchKind.FormulaModels.
			ShowResults(new SearchCriteria(criteria, SearchKind.FormulaModels));
		}

		/// <summary>
		/// A null criteria shows nothing and leaves the grid as it is.
		/// </summary>
		public void ShowModels(ModelSearchCriteria criteria)
		{
			if (criteria != null)
			{
				ShowResults(new SearchCriteria(criteria));
			}
		}

		/// <summary>
		/// This overload and the ones that follow wrap a single code in a ModelSearchCriteria and
		/// go through ShowModels(criteria); a null argument does nothing.
		/// </summary>
		public void ShowModels(string category)
		{
			if (category == null)
			{
				return;
			}
			ShowModels(new ModelSearchCriteria { Category = category });
		}

		public void ShowModels(DataSupplier supplier)
		{
			if (supplier == null)
			{
				return;
			}
			ShowModels(new ModelSearchCriteria { SupplierCode = supplier.Code });
		}

		public void ShowModels(DataContent content)
		{
			if (content == null)
			{
				return;
			}
			ShowModels(new ModelSearchCriteria { ContentCode = content.Code });
		}

		public void ShowModels(DataPackage package)
		{
			if (package == null)
			{
				return;
			}
			ShowModels(new ModelSearchCriteria { DataPackageCode = package.Code });
		}

		/// <summary>
		/// Commodity and MarketBasis search the FWD_CONTRACT view for models whose property matches
		/// the package's commodity or market. Any other refType falls back to a search by
		/// DataPackageCode, where onlyModels is not used.
		/// </summary>
		public void ShowModels(DataPackage package, KeyRefType refType, bool onlyModels = false)
		{
			if (package == null)
			{
				return;
			}
			switch (refType)
			{
				case KeyRefType.Commodity:
					{
						var criteria = new PropertySearchCriteria()
						{
							TemplateCode = "FWD_CONTRACT",
							OnlyModels = onlyModels,
							IsView = true
						};
						criteria.Properties.Add(new PropertyItem("COMMODITY", BaseType.String, package.Commodity));
						ShowResults(new SearchCriteria(criteria));
					}
					break;

				case KeyRefType.MarketBasis:
					{
						var criteria = new PropertySearchCriteria()
						{
							TemplateCode = "FWD_CONTRACT",
							OnlyModels = onlyModels,
							IsView = true
						};
						criteria.Properties.Add(new PropertyItem("MARKETBASIS", BaseType.String, package.Market));
						ShowResults(new SearchCriteria(criteria));
					}
					break;

				default:
					{
						ShowModels(package);
					}
					break;
			}
		}

		public void ShowModels(DatasetPackage datasetPackage)
		{
			if (datasetPackage == null)
			{
				return;
			}
			ShowModels(new ModelSearchCriteria { DatasetPackageCode = datasetPackage.Code });
		}

		public void ShowModels(ModelType type)
		{
			if (type == null)
			{
				return;
			}
			ShowModels(new ModelSearchCriteria { TypeCode = type.Code });
		}

		/// <summary>
		/// Clears the grid, then adds the given properties.
		/// </summary>
		public void ShowModels(ModelProperties properties)
		{
			Clear();
			AddModels(properties);
		}

		#endregion
	}
}
