/*
 * Keeps the model rows of the browser's report grid in step with model objects and reads back
 * which models are selected. UpdateModel rewrites the selected record's cells from a ModelInfo.
 * The SelectModel overloads find a data row by id or by URI and select it; the Model and ModelInfo
 * overloads forward to the id search. SelModel, GetSelModels, GetSelModelIds and GetSelModelUris
 * read the current selection. Every member branches on the shared _ViewMode field, and in any mode
 * not listed in its switch a member does nothing or returns null or an empty sequence.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Extensibility;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Tools;
using System.ComponentModel;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
    public partial class IdeBrowserExt : IdeBrowser
    {
        /// <summary>
        /// Only the selected record is changed, and only when its tag matches the mode. Models,
        /// TemplateModels and GroupModels need a ModelInfo tag, and FormulaModels needs a
        /// FormulaModel tag. Cells 2 and 3 get the importance and status, and cells 5 to 10 and 12
        /// get trimmed text. Cells 4 and 11 are left as they were, and ModelLinks mode is not
        /// handled here.
        /// </summary>
        public void UpdateModel(ModelInfo model)
        {
            // A null model is ignored, so no record is touched.
            if (model == null)
                return;

            switch (_ViewMode)
            {
                case IdeViewMode.Models:
                case IdeViewMode.TemplateModels:
                case IdeViewMode.GroupModels:
                    var r = GetSelRecord();
                    if (r.Tag is ModelInfo)
                    {
                        r[2].SetModelImportance(Types.Categories.GetImportance(model.Category, 0));
                        r[3].SetModelStatus(model.Status);
                        r[5].Value = Strings.Trim(model.Name);
                        r[6].Value = Strings.Trim(Data.ModelTypes.GetDisplayName(model.TypeId, ""));
                        r[7].Value = Strings.Trim(Strings.Trim(Data.Categories.GetDisplayName(model.Category, "")));
                        r[8].Value = Strings.Trim(model.Code);
                        r[9].Value = Strings.Trim(model.Uri);
                        r[10].Value = Strings.Trim(model.Description);
                        r[12].Value = Strings.Trim(Strings.Trim(Data.DataPackages.GetDatasetPackageName(model.DatasetPackageId)));
                        // Swapping the tag to the new object means later calls to SelModel or
                        // SelectModel read the updated model, not the stale one.
                        r.Tag = model;
                        Populate();
                    }
                    break;

                case IdeViewMode.FormulaModels:
                    var f = GetSelRecord();
                    // In formula mode the record's own FormulaModel is kept and updated in place
                    // by CopyFrom, not replaced. This keeps the record's tag a FormulaModel.
                    if (f.Tag is FormulaModel)
                    {
                        f[2].SetModelImportance(Types.Categories.GetImportance(model.Category, 0));
                        f[3].SetModelStatus(model.Status);
                        f[5].Value = Strings.Trim(model.Name);
                        f[6].Value = Strings.Trim(Data.ModelTypes.GetDisplayName(model.TypeId, ""));
                        f[7].Value = Strings.Trim(Strings.Trim(Data.Categories.GetDisplayName(model.Category, "")));
                        f[8].Value = Strings.Trim(model.Code);
                        f[9].Value = Strings.Trim(model.Uri);
                        f[10].Value = Strings.Trim(model.Description);
                        f[12].Value = Strings.Trim(Strings.Trim(Data.DataPackages.GetDatasetPackageName(model.DatasetPackageId)));
                        ((FormulaModel)f.Tag).CopyFrom(model);
                        // Populate runs only after both the cells and the tag have been updated,
                        // the same order as in the other branch.
                        Populate();
                    }
                    break;
            }
        }

        /// <summary>
        /// Scans the grid rows in order and selects the first data row whose model has this id,
        /// then returns at once. If no row matches, the method does nothing. Unlike UpdateModel,
        /// this also covers ModelLinks mode.
        /// </summary>
        public void SelectModel(int id)
        {
            switch (_ViewMode)
            {
                case IdeViewMode.Models:
                case IdeViewMode.TemplateModels:
                case IdeViewMode.ModelLinks:
                case IdeViewMode.GroupModels:
                case IdeViewMode.FormulaModels:
                    // Group header rows are filtered out, so only data rows are compared.
                    foreach (var r in Control.Rows.Cast<ReportRow>().Where(p => !p.GroupRow))
                    {
                        // Rows whose tag is not a ModelInfo give null here and are passed over.
                        var m = r.Record.Tag as ModelInfo;
                        if (m != null && m.Id == id)
                        {
                            SelectRow(r);
                            return;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Works like the id overload but matches on Uri, ignoring case. For example, a uri of
        /// "a/B" selects a model whose Uri is "A/b". Because string.Compare treats two nulls as
        /// equal, a null uri selects the first model whose Uri is also null.
        /// </summary>
        public void SelectModel(string uri)
        {
            switch (_ViewMode)
            {
                case IdeViewMode.Models:
                case IdeViewMode.TemplateModels:
                case IdeViewMode.ModelLinks:
                case IdeViewMode.GroupModels:
                case IdeViewMode.FormulaModels:
                    foreach (var r in Control.Rows.Cast<ReportRow>().Where(p => !p.GroupRow))
                    {
                        var m = r.Record.Tag as ModelInfo;
                        if (m != null && string.Compare(m.Uri, uri, System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            SelectRow(r);
                            return;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// A null model is ignored; otherwise only its Id is used, so the model must already appear
        /// in the grid to be selected.
        /// </summary>
        public void SelectModel(Model model)
        {
            if (model != null)
                SelectModel(model.Id);
        }

        public void SelectModel(ModelInfo model)
        {
            if (model != null)
                SelectModel(model.Id);
        }

        /// <summary>
        /// Returns the single selected ModelInfo in the five model modes and null in every other
        /// mode.
        /// </summary>
        public ModelInfo SelModel
        {
            get
            {
                switch (_ViewMode)
                {
                    case IdeViewMode.Models:
                    case IdeViewMode.TemplateModels:
                    case IdeViewMode.ModelLinks:
                    case IdeViewMode.GroupModels:
                    case IdeViewMode.FormulaModels:
                        return GetSelItem<ModelInfo>();
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Ids come from GetSelModels, so this is empty outside the model modes. The selected flag
        /// is passed through unchanged.
        /// </summary>
        public IEnumerable<int> GetSelModelIds(TriState selected = TriState.Default)
        {
            return GetSelModels(selected).GetIds();
        }

        /// <summary>
        /// The selected flag is passed to GetSelItems; outside the model modes a new empty array is
        /// returned.
        /// </summary>
        public IEnumerable<ModelInfo> GetSelModels(TriState selected = TriState.Default)
        {
            switch (_ViewMode)
            {
                case IdeViewMode.Models:
                case IdeViewMode.TemplateModels:
                case IdeViewMode.ModelLinks:
                case IdeViewMode.GroupModels:
                case IdeViewMode.FormulaModels:
                    return GetSelItems<ModelInfo>(selected);
                default:
                    return new ModelInfo[] { };
            }
        }

        /// <summary>
        /// Unlike GetSelModels, this also returns URIs for the data, date, tenor and version modes.
        /// Every listed group makes the same GetSelUris call, and any other mode gets an empty
        /// array.
        /// </summary>
        public IEnumerable<string> GetSelModelUris(TriState selected = TriState.Default)
        {
            switch (_ViewMode)
            {
                case IdeViewMode.Models:
                case IdeViewMode.TemplateModels:
                case IdeViewMode.ModelLinks:
                case IdeViewMode.GroupModels:
                case IdeViewMode.FormulaModels:
                    return GetSelUris(selected);

                case IdeViewMode.Profiles:
                case IdeViewMode.Curves:
                case IdeViewMode.Matrices:
                case IdeViewMode.Options:
                case IdeViewMode.Structures:
                case IdeViewMode.ModelData:
                    return GetSelUris(selected);

                case IdeViewMode.CurveDates:
                case IdeViewMode.MatrixDates:
                case IdeViewMode.OptionDates:
                case IdeViewMode.StructureDates:
                    return GetSelUris(selected);

                case IdeViewMode.Tenors:
                case IdeViewMode.MatrixTenors:
                case IdeViewMode.OptionTenors:
                    return GetSelUris(selected);

                case IdeViewMode.Versions:
                case IdeViewMode.CurveVersions:
                case IdeViewMode.MatrixVersions:
                case IdeViewMode.OptionVersions:
                case IdeViewMode.StructureVersions:
                    return GetSelUris(selected);

                case IdeViewMode.ModelVersions:
                case IdeViewMode.TenorVersions:
                case IdeViewMode.OptionTenorVersions:
                    return GetSelUris(selected);

                default:
                    return new string[] { };
            }
        }

    }
}
