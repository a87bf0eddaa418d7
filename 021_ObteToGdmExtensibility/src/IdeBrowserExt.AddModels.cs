/*
 * Fills the IDE browser's report control with rows for plain models, formula models and
 * template-based model property sets, and adds single model rows. Each bulk method first switches
 * the column layout when the view mode differs, then resolves display names through the `Types`
 * lookups and builds one record per item. Cells are added in a fixed positional order, and each
 * record is tagged with its model. Afterwards the bulk method shows column 1 only if some row
 * reported a shield, populates the control once and raises the populate event. `Aborted` is
 * checked before and during the loops, so a cancel stops adding rows but the rows already added
 * are still populated.
 */
using System;
using ObteTo;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Extensibility
{
    public partial class IdeBrowserExt : IdeBrowser, IAppExt
    {
        //. ---------------------------------------------------------------------------------------------------------------
        //. UI EXTENSIBILITY API CALLOUTS 
        //. ---------------------------------------------------------------------------------------------------------------
        #region ******** UI EXTENSIBILITY API CALLOUTS *****************************************************************

        /// <summary>
        /// API method for populating the browser with Model items.
        /// </summary>
        /// <param name="models"></param>
        public void AddModels(ModelInfos models)
        {
            // The layout switch runs before the null check, so even a null list leaves the browser
            // showing the Models columns.
            if (_ViewMode != IdeViewMode.Models)
            {
                ShowColumns(IdeViewMode.Models);
            }

            if (models == null)
                return;

            // An abort that is already pending returns here without calling `Populate` or raising
            // the populate event.
            if (Aborted)
                return;

            // The lookups are fetched once, outside the loop, and the `DatasetPackages` wrapper is
            // built once per call rather than once per row.
            ModelTypes mt = Types.ModelTypes;
            CategoryInfos ci = Types.Categories;
            TemplateInfos ti = Types.Templates.ToTemplateInfos();
            DatasetPackages pi = new DatasetPackages(Types.DataPackages.GetDatasetPackages());
            // This flag accumulates across all rows: one shielded row is enough to make the shield
            // column visible.
            bool shielded = false;

            foreach (ModelInfo model in models)
            {
                // Cells are added positionally, so this sequence has to stay in step with the
                // column order of the Models layout; reordering a line here shifts every later
                // value into the wrong column.
                XtremeReportControl.ReportRecord record = Control.Records.Add();

                record.AddItem("").Icon = 1204;

                // The second cell (index 1) carries the shield; `SetColumnShield` receives the
                // model's permission together with `ReadWrite` and `Execute`, and its boolean
                // result feeds the visibility decision made after the loop.
                if (record.AddItem("").SetColumnShield(model.Permission, Permission.ReadWrite, Permission.Execute))
                    shielded = true;

                record.AddItem("").SetModelImportance(ci.GetImportance(model.Category));
                record.AddItem("").SetModelStatus(model.Status);
                record.AddItem(model.Id);
                record.AddItem(Strings.Trim(model.Name));
                record.AddItem(Strings.Trim(mt.GetDisplayName(model.TypeId)));
                record.AddItem(Strings.Trim(ci.GetDisplayName(model.Category)));
                record.AddItem(Strings.Trim(model.Code));
                record.AddItem(Strings.Trim(model.Uri));
                record.AddItem(Strings.Trim(model.Description));
                record.AddItem(Strings.Trim(ti.GetDisplayName(model.TemplateId)));
                record.AddItem(Strings.Trim(pi.GetDisplayName(model.DatasetPackageId)));

                // The row keeps the source `ModelInfo` in its `Tag`.
                record.Tag = model;

                // Abort is checked only after the record is complete, so the last added row is
                // always fully filled.
                if (Aborted)
                    break;
            }

            // Column 1 is the shield cell; for example, with three rows none of which returned
            // true from `SetColumnShield`, the column is hidden.
            Control.Columns.Find(1).Visible = shielded;
            // Populate runs once after all records are added rather than per row.
            Control.Populate();
            RaiseOnPopulate();
        }

        /// <summary>
        /// API method for populating the browser with FormulaModel items.
        /// </summary>
        /// <param name="models"></param>
        public void AddModels(FormulaModels models)
        {
            if (_ViewMode != IdeViewMode.FormulaModels)
            {
                ShowColumns(IdeViewMode.FormulaModels);
            }

            if (models == null)
                return;

            if (Aborted)
                return;

            ModelTypes mt = Types.ModelTypes;
            CategoryInfos ci = Types.Categories;
            TemplateInfos ti = Types.Templates.ToTemplateInfos();
            DatasetPackages pi = new DatasetPackages(Types.DataPackages.GetDatasetPackages());
            bool shielded = false;

            foreach (FormulaModel model in models)
            {
                XtremeReportControl.ReportRecord record = Control.Records.Add();

                // Formula rows use a different icon number from plain model rows.
                record.AddItem("").Icon = 1315;

                if (record.AddItem("").SetColumnShield(model.Permission, Permission.ReadWrite, Permission.Execute))
                    shielded = true;

                record.AddItem("").SetModelImportance(ci.GetImportance(model.Category));
                record.AddItem("").SetModelStatus(model.Status);
                record.AddItem(model.Id);
                record.AddItem(Strings.Trim(model.Name));
                record.AddItem(Strings.Trim(mt.GetDisplayName(model.TypeId)));
                record.AddItem(Strings.Trim(ci.GetDisplayName(model.Category)));
                record.AddItem(Strings.Trim(model.Code));
                record.AddItem(Strings.Trim(model.Uri));
                record.AddItem(Strings.Trim(model.Description));
                record.AddItem(Strings.Trim(ti.GetDisplayName(model.TemplateId)));
                record.AddItem(Strings.Trim(pi.GetDisplayName(model.DatasetPackageId)));
                // Formula rows carry one extra trailing cell holding fragment 0 of the formula, so
                // the FormulaModels layout has one more column than Models.
                record.AddItem(Strings.Trim(model.Formula.GetFragment(0)));

                record.Tag = model;

                if (Aborted)
                    break;
            }

            Control.Columns.Find(1).Visible = shielded;
            Control.Populate();
            RaiseOnPopulate();
        }

        /// <summary>
        /// API method for populating the browser with Template item based under DE.
        /// </summary>
        /// <param name="properties"></param>
        public void AddModels(ModelProperties properties)
        {
            if (_ViewMode != IdeViewMode.TemplateModels)
            {
                ShowColumns(IdeViewMode.TemplateModels);
            }

            if (properties == null)
                return;

            if (Aborted)
                return;

            ModelTypes mt = Types.ModelTypes;
            CategoryInfos ci = Types.Categories;
            DatasetPackages pi = new DatasetPackages(Types.DataPackages.GetDatasetPackages());
            bool shielded = false;

            // An empty list skips both column rebuilding and rows, but still falls through to the
            // shield, populate and event steps below.
            if (properties.Count > 0)
            {
                // The extra columns are derived from the first entry only; every later entry's
                // values are placed positionally under those columns.
                if (properties[0].Properties.Count > 0)
                {
                    bool recreate = (Control.Columns.Count != STOCK_TEMPLATEMODELCOLS);

                    if (properties[0].Properties.Count > 0)
                    {
                        // The default is to rebuild; the columns are kept only when the count
                        // equals the stock count plus the property count and every extra caption
                        // matches.
                        recreate = true;
                        if (Control.Columns.Count == (STOCK_TEMPLATEMODELCOLS + properties[0].Properties.Count))
                        {
                            bool mismatch = false;
                            int pIndex = 0;
                            for (int cIndex = STOCK_TEMPLATEMODELCOLS; cIndex < Control.Columns.Count; cIndex++)
                            {

                                // Captions are compared ordinally and case-insensitively. Example:
                                // with three properties A, B, C and columns STOCK+3 captioned a,
                                // b, c, nothing is rebuilt; if the second caption were x, the loop
                                // stops and a rebuild follows.
                                if (String.Compare(Control.Columns[cIndex].Caption, properties[0].Properties[pIndex].Name, StringComparison.OrdinalIgnoreCase) != 0)
                                {
                                    mismatch = true;
                                    break;
                                }
                                pIndex++;
                            }
                            recreate = mismatch;
                        }
                    }

                    if (recreate)
                    {
                        // `ShowColumns` resets to the stock template layout before the property
                        // columns are appended after it.
                        ShowColumns(IdeViewMode.TemplateModels);

                        if (properties[0].Properties.Count > 0)
                        {
                            Control.Tag = IdeViewMode.None;
                            Control.AutoColumnSizing = false;

                            int indx = STOCK_TEMPLATEMODELCOLS;
                            foreach (ModelPropertyValue value in properties[0].Properties)
                            {
                                // Each property gets a 100-wide, resizable, visible column with
                                // auto-sizing off, inserted at the next index after the stock
                                // columns.
                                Control.Columns.Add(indx, value.Name, 100, 
                                    ReportColumnOption.Resizable | 
                                    ReportColumnOption.Visible).AutoSize = false;

                                indx++;
                            }

                            // Populate here applies the new column set before any record is added.
                            Control.Populate();
                        }
                    }
                }

                foreach (ModelProperty property in properties)
                {
                    XtremeReportControl.ReportRecord record = Control.Records.Add();

                    // Template-model rows reuse the plain model icon number.
                    record.AddItem("").Icon = 1204;

                    if (record.AddItem("").SetColumnShield(property.Permission, Permission.ReadWrite, Permission.Execute))
                        shielded = true;

                    // Everything except permission and template comes from `property.Model`; the
                    // permission is taken from the property wrapper itself.
                    record.AddItem("").SetModelImportance(ci.GetImportance(property.Model.Category));
                    record.AddItem("").SetModelStatus(property.Model.Status);
                    record.AddItem(property.Model.Id);
                    record.AddItem(Strings.Trim(property.Model.Name));
                    record.AddItem(Strings.Trim(mt.GetDisplayName(property.Model.TypeId)));
                    record.AddItem(Strings.Trim(ci.GetDisplayName(property.Model.Category)));
                    record.AddItem(Strings.Trim(property.Model.Code));
                    record.AddItem(Strings.Trim(property.Model.Uri));
                    record.AddItem(Strings.Trim(property.Model.Description));
                    // The template name comes directly from the property's `Template` object, not
                    // from a template lookup list.
                    record.AddItem(Strings.Trim(property.Template.DisplayName));
                    record.AddItem(Strings.Trim(pi.GetDisplayName(property.Model.DatasetPackageId)));

                    if (property.Properties.Count > 0)
                    {
                        foreach (ModelPropertyValue value in property.Properties)
                        {
                            // Each value is formatted by its base type: booleans and numbers with
                            // an empty format string, dates with the global short date-time
                            // format, and anything else as trimmed raw text.
                            switch (value.Type)
                            {
                                case BaseType.Boolean:
                                    record.AddItem(value.FormatBoolean(""));
                                    break;
                                case BaseType.DateTime:
                                    record.AddItem(value.FormatDateTime(GlobalSettings.ShortDateTimeFormat));
                                    break;
                                case BaseType.Numeric:
                                    record.AddItem(value.FormatDouble(""));
                                    break;
                                default:
                                    record.AddItem(Strings.Trim(value.Value));
                                    break;
                            }

                            // This break leaves only the value loop, so the row may end with fewer
                            // cells than there are columns; the outer check below then stops the
                            // record loop.
                            if (Aborted)
                                break;
                        }
                    }

                    // The tag holds the underlying model, not the `ModelProperty`, so template
                    // rows expose the same tag type as Models rows.
                    record.Tag = property.Model;

                    if (Aborted)
                        break;
                }
            }

            // The shield visibility, populate and event steps run even when the list was empty or
            // the loop was aborted.
            Control.Columns.Find(1).Visible = shielded;
            Control.Populate();
            RaiseOnPopulate();
        }

        /// <summary>
        /// Adds a record to the browser with the associated model.
        /// </summary>
        /// <param name="model"></param>
        public void AddModel(ModelInfo model)
        {
            // Adds the row without selecting it.
            AddModel(model, false);
        }

        /// <summary>
        /// Adds a record to the browser with the associated model.
        /// </summary>
        /// <param name="model">
        /// Model associated with this record.
        /// </param>
        /// <param name="selected">
        /// Select this row.
        /// </param>
        public void AddModel(ModelInfo model, bool selected)
        {
            // A null model returns before the populate event is raised.
            if (model == null)
                return;

            // Only these three modes add a row; any other mode adds nothing but still raises the
            // populate event at the end.
            switch (_ViewMode)
            {
                case IdeViewMode.Models:
                case IdeViewMode.TemplateModels:
                case IdeViewMode.GroupModels:
                    {
                        XtremeReportControl.ReportRecord record = Control.Records.Add();

                        record.AddItem("").Icon = 1204;
                        // The shield cell is left empty, and column 1 visibility is not touched by
                        // single adds.
                        record.AddItem("");
                        record.AddItem("").SetModelImportance(Types.Categories.GetImportance(model.Category));
                        record.AddItem("").SetModelStatus(model.Status);
                        record.AddItem(model.Id);
                        record.AddItem(Strings.Trim(model.Name));
                        record.AddItem(Strings.Trim(Types.ModelTypes.GetDisplayName(model.TypeId)));
                        record.AddItem(Strings.Trim(Types.Categories.GetDisplayName(model.Category)));
                        record.AddItem(Strings.Trim(model.Code));
                        record.AddItem(Strings.Trim(model.Uri));
                        record.AddItem(Strings.Trim(model.Description));
                        // Names are resolved directly through `Types` on each call rather than
                        // through lookups built once per batch.
                        record.AddItem(Strings.Trim(Types.Templates.GetDisplayName(model.TemplateId)));
                        record.AddItem(Strings.Trim(Types.DataPackages.GetDatasetPackageName(model.DatasetPackageId)));

                        // In TemplateModels mode the row is padded with one empty cell per
                        // property column, so its cell count matches the columns; with stock plus
                        // two extra columns, two blank cells are added.
                        if (_ViewMode == IdeViewMode.TemplateModels)
                        {
                            for (int cnt = STOCK_TEMPLATEMODELCOLS; cnt < Control.Columns.Count; cnt++)
                            {
                                record.AddItem("");
                            }
                        }
                        record.Tag = model;

                        // Populate runs before selecting, so the new record is already part of the
                        // displayed rows when `SelectRow` is called.
                        Control.Populate();

                        if (selected)
                        {
                            SelectRow(record);
                        }
                    }
                    break;
            }
            RaiseOnPopulate();
        }
        /// <summary>
        /// Adds a record to the browser with the associated model.
        /// </summary>
        /// <param name="model"></param>
        public void AddModel(FormulaModel model)
        {
            // Adds the formula row without selecting it.
            AddModel(model, false);
        }

        /// <summary>
        /// Adds a record to the browser with the associated model.
        /// </summary>
        /// <param name="model">
        /// Model associated with this record.
        /// </param>
        /// <param name="selected">
        /// Select this row.
        /// </param>
        public void AddModel(FormulaModel model, bool selected)
        {
            if (model == null)
                return;

            // Formula rows are added only in FormulaModels mode; in any other mode the call just
            // raises the populate event.
            if (_ViewMode == IdeViewMode.FormulaModels)
            {
                XtremeReportControl.ReportRecord record = Control.Records.Add();

                record.AddItem("").Icon = 1315;
                record.AddItem("");
                record.AddItem("").SetModelImportance(Types.Categories.GetImportance(model.Category));
                record.AddItem("").SetModelStatus(model.Status);
                record.AddItem(model.Id);
                record.AddItem(Strings.Trim(model.Name));
                record.AddItem(Strings.Trim(Types.ModelTypes.GetDisplayName(model.TypeId)));
                record.AddItem(Strings.Trim(Types.Categories.GetDisplayName(model.Category)));
                record.AddItem(Strings.Trim(model.Code));
                record.AddItem(Strings.Trim(model.Uri));
                record.AddItem(Strings.Trim(model.Description));
                record.AddItem(Strings.Trim(Types.Templates.GetDisplayName(model.TemplateId)));
                record.AddItem(Strings.Trim(Types.DataPackages.GetDatasetPackageName(model.DatasetPackageId)));
                // The trailing formula cell mirrors the bulk formula method, so single rows line
                // up with the same columns.
                record.AddItem(Strings.Trim(model.Formula.GetFragment(0)));

                record.Tag = model;

                Control.Populate();

                if (selected)
                {
                    SelectRow(record);
                }
            }
            // Raised whether or not a row was added.
            RaiseOnPopulate();
        }
        #endregion
    }
}
