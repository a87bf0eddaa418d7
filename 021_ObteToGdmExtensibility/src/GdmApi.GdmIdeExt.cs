/*
 * Fills the IDE browser's report grid with a model's contents in one of two column layouts.
 * AddVersions walks the profiles, curves, matrices, options and structures of a model and appends
 * one fourteen-cell row per version. The ShowModelData and AddModelData overloads instead hand
 * whole collections to per-kind Add helpers. Both paths first call ShowColumns when _ViewMode
 * differs from the layout they need. ShowModelData clears the grid before adding, while
 * AddModelData and AddVersions do not clear, so they add to whatever rows are already there.
 */
using System;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
    public partial class IdeBrowserExt : IAppExt
    {
        /// <summary>
        /// Appends one grid row for each version in the model, keeping existing rows. It walks
        /// profiles, then curves (dates, then tenors), matrices (dates, then tenors), options
        /// (dates, then tenors) and structures (dates only), so rows come out grouped in that
        /// order. When populate is false the method stops after adding records and leaves
        /// base.Populate to the caller, so more records can be added before a single populate.
        /// </summary>
        private void AddVersions(API.Model model, bool populate)
        {
            // The layout is switched before the null check, so a null model still leaves the grid
            // in the versions layout, with no rows added and no populate.
            if (_ViewMode != IdeViewMode.ModelVersions)
                ShowColumns(IdeViewMode.ModelVersions);
            if (model is null)
            {
                return;
            }
            // The three lookup tables are fetched once here and reused for every row in all the
            // loops below.
            DataTypes dataTypes = Types.DataTypes;
            Units units = Types.Units;
            Users users = Security.Users;
            // Profile versions hang directly off the profile, with no date or tenor level in
            // between.
            foreach (Profile profile in model.Profiles)
            {
                foreach (ObteTo.Gdm.API.Version version in profile.Versions)
                {
                    // Each row gets fourteen cells, and the order of the AddItem calls decides
                    // which column a value lands in. All eight row-building blocks in this method
                    // add them in the same order, so a new field must go at the same position in
                    // each block.
                    XtremeReportControl.ReportRecord reportRecord = base.Control.Records.Add();
                    // The first cell is added with empty text and handed to SetVersionStatus with
                    // a flag that is true only for the profile's default version. The name match
                    // ignores case, so a DefaultVersion of "Base" marks a version named "BASE".
                    SetVersionStatus(reportRecord.AddItem(string.Empty), version, string.Compare(profile.DefaultVersion, version.Name, StringComparison.OrdinalIgnoreCase) == 0);
                    reportRecord.AddItem(version.Id);
                    reportRecord.AddItem(Strings.Trim(version.Uri));
                    // Data type, provider, currency and unit come from the owning profile, not the
                    // version, so every version of one profile shows the same values in these four
                    // columns.
                    reportRecord.AddItem(Strings.Trim(dataTypes.GetDisplayName(profile.DataTypeId, "")));
                    reportRecord.AddItem(Strings.Trim(profile.Provider));
                    reportRecord.AddItem(Strings.Trim(profile.Currency));
                    // The unit display name is added as returned, without the Strings.Trim applied
                    // to its neighbours; the same holds in every block below.
                    reportRecord.AddItem(units.GetDisplayName(profile.Unit));
                    // A formula version shows the literal text {FORMULA} in the source column
                    // instead of its Source. Only profile versions get this check; the other kinds
                    // always show Source.
                    reportRecord.AddItem(version.IsFormula ? "{FORMULA}" : Strings.Trim(version.Source));
                    reportRecord.AddItem(Strings.Trim(version.Resource));
                    reportRecord.AddItem(Strings.Trim(version.RangeUri));
                    reportRecord.AddItem(Strings.Trim(version.ModifiedReason));
                    // The date goes in as a value with the global short date-time format and the
                    // caption "Modified Date", rather than as preformatted text.
                    reportRecord.AddItem(version.ModifiedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                    reportRecord.AddItem(Strings.Trim(users.GetDisplayName(version.ModifiedBy)));
                    reportRecord.AddItem(Strings.Trim(version.StatusText));
                    // The row carries the version object it was built from, so the version can be
                    // reached from the row without matching on Id or Uri.
                    reportRecord.Tag = version;
                    // Aborted is checked after the row is added, so the current version's row
                    // stays. The break exits only this innermost loop and the outer loops keep
                    // running. While Aborted stays true, each later version collection still adds
                    // its first row before breaking, and populate still runs at the end.
                    if (Aborted)
                    {
                        break;
                    }
                }
            }
            // Each curve contributes two sets of rows: versions grouped under its curve dates,
            // then versions under its tenors. The tenor rows follow all date rows of the same
            // curve.
            foreach (Curve curve in model.Curves)
            {
                foreach (CurveDate curveDate in curve.CurveDates)
                {
                    foreach (CurveVersion curveVersion in curveDate.Versions)
                    {
                        XtremeReportControl.ReportRecord reportRecord = base.Control.Records.Add();
                        // Curve, tenor, matrix, option and structure versions always pass false,
                        // so none of them is ever marked as a default.
                        SetVersionStatus(reportRecord.AddItem(string.Empty), curveVersion, false);
                        reportRecord.AddItem(curveVersion.Id);
                        reportRecord.AddItem(Strings.Trim(curveVersion.Uri));
                        // Here the metadata comes from the curve, so all dates of one curve share
                        // these values.
                        reportRecord.AddItem(Strings.Trim(dataTypes.GetDisplayName(curve.DataTypeId, "")));
                        reportRecord.AddItem(Strings.Trim(curve.Provider));
                        reportRecord.AddItem(Strings.Trim(curve.Currency));
                        reportRecord.AddItem(units.GetDisplayName(curve.Unit));
                        reportRecord.AddItem(Strings.Trim(curveVersion.Source));
                        reportRecord.AddItem(Strings.Trim(curveVersion.Resource));
                        // RangeUri is added without Strings.Trim here. The same applies to tenor,
                        // matrix tenor, option tenor and structure versions; only profile versions
                        // trim it.
                        reportRecord.AddItem(curveVersion.RangeUri);
                        reportRecord.AddItem(Strings.Trim(curveVersion.ModifiedReason));
                        reportRecord.AddItem(curveVersion.ModifiedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                        reportRecord.AddItem(Strings.Trim(users.GetDisplayName(curveVersion.ModifiedBy)));
                        reportRecord.AddItem(Strings.Trim(curveVersion.StatusText));
                        reportRecord.Tag = curveVersion;
                        if (Aborted)
                        {
                            break;
                        }
                    }
                }
                // Tenor rows take data type, provider, currency and unit from the tenor itself
                // rather than from the owning curve.
                foreach (Tenor tenor in curve.Tenors)
                {
                    foreach (TenorVersion tenorVersion in tenor.Versions)
                    {
                        XtremeReportControl.ReportRecord reportRecord = base.Control.Records.Add();
                        SetVersionStatus(reportRecord.AddItem(string.Empty), tenorVersion, false);
                        reportRecord.AddItem(tenorVersion.Id);
                        reportRecord.AddItem(Strings.Trim(tenorVersion.Uri));
                        reportRecord.AddItem(Strings.Trim(dataTypes.GetDisplayName(tenor.DataTypeId, "")));
                        reportRecord.AddItem(Strings.Trim(tenor.Provider));
                        reportRecord.AddItem(Strings.Trim(tenor.Currency));
                        reportRecord.AddItem(units.GetDisplayName(tenor.Unit));
                        reportRecord.AddItem(Strings.Trim(tenorVersion.Source));
                        reportRecord.AddItem(Strings.Trim(tenorVersion.Resource));
                        reportRecord.AddItem(tenorVersion.RangeUri);
                        reportRecord.AddItem(Strings.Trim(tenorVersion.ModifiedReason));
                        reportRecord.AddItem(tenorVersion.ModifiedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                        reportRecord.AddItem(Strings.Trim(users.GetDisplayName(tenorVersion.ModifiedBy)));
                        reportRecord.AddItem(Strings.Trim(tenorVersion.StatusText));
                        reportRecord.Tag = tenorVersion;
                        if (Aborted)
                        {
                            break;
                        }
                    }
                }
            }
            // Matrices follow the same two-level shape as curves: versions under matrix dates
            // first, then versions under matrix tenors.
            foreach (ObteTo.Gdm.API.Matrix matrix in model.Matrices)
            {
                foreach (MatrixDate matrixDate in matrix.MatrixDates)
                {
                    foreach (MatrixVersion matrixVersion in matrixDate.Versions)
                    {
                        XtremeReportControl.ReportRecord reportRecord = base.Control.Records.Add();
                        SetVersionStatus(reportRecord.AddItem(string.Empty), matrixVersion, false);
                        reportRecord.AddItem(matrixVersion.Id);
                        reportRecord.AddItem(Strings.Trim(matrixVersion.Uri));
                        // Metadata for matrix date versions comes from the matrix.
                        reportRecord.AddItem(Strings.Trim(dataTypes.GetDisplayName(matrix.DataTypeId, "")));
                        reportRecord.AddItem(Strings.Trim(matrix.Provider));
                        reportRecord.AddItem(Strings.Trim(matrix.Currency));
                        reportRecord.AddItem(units.GetDisplayName(matrix.Unit));
                        reportRecord.AddItem(Strings.Trim(matrixVersion.Source));
                        reportRecord.AddItem(Strings.Trim(matrixVersion.Resource));
                        // Matrix date versions have no range value here, so an empty string fills
                        // the tenth cell to keep the later cells in their columns.
                        reportRecord.AddItem(string.Empty);
                        reportRecord.AddItem(Strings.Trim(matrixVersion.ModifiedReason));
                        reportRecord.AddItem(matrixVersion.ModifiedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                        reportRecord.AddItem(Strings.Trim(users.GetDisplayName(matrixVersion.ModifiedBy)));
                        reportRecord.AddItem(Strings.Trim(matrixVersion.StatusText));
                        reportRecord.Tag = matrixVersion;
                        if (Aborted)
                        {
                            break;
                        }
                    }
                }
                // Matrix tenors supply their own data type, provider, currency and unit, like
                // curve tenors.
                foreach (MatrixTenor matrixTenor in matrix.Tenors)
                {
                    foreach (MatrixTenorVersion matrixTenorVersion in matrixTenor.Versions)
                    {
                        XtremeReportControl.ReportRecord reportRecord = base.Control.Records.Add();
                        SetVersionStatus(reportRecord.AddItem(string.Empty), matrixTenorVersion, false);
                        reportRecord.AddItem(matrixTenorVersion.Id);
                        reportRecord.AddItem(Strings.Trim(matrixTenorVersion.Uri));
                        reportRecord.AddItem(Strings.Trim(dataTypes.GetDisplayName(matrixTenor.DataTypeId, "")));
                        reportRecord.AddItem(Strings.Trim(matrixTenor.Provider));
                        reportRecord.AddItem(Strings.Trim(matrixTenor.Currency));
                        reportRecord.AddItem(units.GetDisplayName(matrixTenor.Unit));
                        reportRecord.AddItem(Strings.Trim(matrixTenorVersion.Source));
                        reportRecord.AddItem(Strings.Trim(matrixTenorVersion.Resource));
                        reportRecord.AddItem(matrixTenorVersion.RangeUri);
                        reportRecord.AddItem(Strings.Trim(matrixTenorVersion.ModifiedReason));
                        reportRecord.AddItem(matrixTenorVersion.ModifiedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                        reportRecord.AddItem(Strings.Trim(users.GetDisplayName(matrixTenorVersion.ModifiedBy)));
                        reportRecord.AddItem(Strings.Trim(matrixTenorVersion.StatusText));
                        reportRecord.Tag = matrixTenorVersion;
                        if (Aborted)
                        {
                            break;
                        }
                    }
                }
            }
            // Options repeat the dates-then-tenors shape, with the option supplying metadata for
            // its date versions.
            foreach (Option option in model.Options)
            {
                foreach (OptionDate optionDate in option.OptionDates)
                {
                    foreach (OptionVersion optionVersion in optionDate.Versions)
                    {
                        XtremeReportControl.ReportRecord reportRecord = base.Control.Records.Add();
                        SetVersionStatus(reportRecord.AddItem(string.Empty), optionVersion, false);
                        reportRecord.AddItem(optionVersion.Id);
                        reportRecord.AddItem(Strings.Trim(optionVersion.Uri));
                        reportRecord.AddItem(Strings.Trim(dataTypes.GetDisplayName(option.DataTypeId, "")));
                        reportRecord.AddItem(Strings.Trim(option.Provider));
                        reportRecord.AddItem(Strings.Trim(option.Currency));
                        reportRecord.AddItem(units.GetDisplayName(option.Unit));
                        reportRecord.AddItem(Strings.Trim(optionVersion.Source));
                        reportRecord.AddItem(Strings.Trim(optionVersion.Resource));
                        // As with matrix dates, option date versions get an empty placeholder in
                        // the range column so the remaining cells stay aligned.
                        reportRecord.AddItem(string.Empty);
                        reportRecord.AddItem(Strings.Trim(optionVersion.ModifiedReason));
                        reportRecord.AddItem(optionVersion.ModifiedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                        reportRecord.AddItem(Strings.Trim(users.GetDisplayName(optionVersion.ModifiedBy)));
                        reportRecord.AddItem(Strings.Trim(optionVersion.StatusText));
                        reportRecord.Tag = optionVersion;
                        if (Aborted)
                        {
                            break;
                        }
                    }
                }
                // Option tenors supply their own metadata for their version rows.
                foreach (OptionTenor optionTenor in option.Tenors)
                {
                    foreach (OptionTenorVersion optionTenorVersion in optionTenor.Versions)
                    {
                        XtremeReportControl.ReportRecord reportRecord = base.Control.Records.Add();
                        SetVersionStatus(reportRecord.AddItem(string.Empty), optionTenorVersion, false);
                        reportRecord.AddItem(optionTenorVersion.Id);
                        reportRecord.AddItem(Strings.Trim(optionTenorVersion.Uri));
                        reportRecord.AddItem(Strings.Trim(dataTypes.GetDisplayName(optionTenor.DataTypeId, "")));
                        reportRecord.AddItem(Strings.Trim(optionTenor.Provider));
                        reportRecord.AddItem(Strings.Trim(optionTenor.Currency));
                        reportRecord.AddItem(units.GetDisplayName(optionTenor.Unit));
                        reportRecord.AddItem(Strings.Trim(optionTenorVersion.Source));
                        reportRecord.AddItem(Strings.Trim(optionTenorVersion.Resource));
                        reportRecord.AddItem(optionTenorVersion.RangeUri);
                        reportRecord.AddItem(Strings.Trim(optionTenorVersion.ModifiedReason));
                        reportRecord.AddItem(optionTenorVersion.ModifiedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                        reportRecord.AddItem(Strings.Trim(users.GetDisplayName(optionTenorVersion.ModifiedBy)));
                        reportRecord.AddItem(Strings.Trim(optionTenorVersion.StatusText));
                        reportRecord.Tag = optionTenorVersion;
                        if (Aborted)
                        {
                            break;
                        }
                    }
                }
            }
            // Structures only have dates; no tenor loop follows, so a structure adds rows only for
            // the versions under its structure dates.
            foreach (Structure structure in model.Structures)
            {
                foreach (StructureDate structureDate in structure.StructureDates)
                {
                    foreach (StructureVersion structureVersion in structureDate.Versions)
                    {
                        XtremeReportControl.ReportRecord reportRecord = base.Control.Records.Add();
                        SetVersionStatus(reportRecord.AddItem(string.Empty), structureVersion, false);
                        reportRecord.AddItem(structureVersion.Id);
                        reportRecord.AddItem(Strings.Trim(structureVersion.Uri));
                        reportRecord.AddItem(Strings.Trim(dataTypes.GetDisplayName(structure.DataTypeId, "")));
                        reportRecord.AddItem(Strings.Trim(structure.Provider));
                        reportRecord.AddItem(Strings.Trim(structure.Currency));
                        reportRecord.AddItem(units.GetDisplayName(structure.Unit));
                        reportRecord.AddItem(Strings.Trim(structureVersion.Source));
                        reportRecord.AddItem(Strings.Trim(structureVersion.Resource));
                        reportRecord.AddItem(structureVersion.RangeUri);
                        reportRecord.AddItem(Strings.Trim(structureVersion.ModifiedReason));
                        reportRecord.AddItem(structureVersion.ModifiedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                        reportRecord.AddItem(Strings.Trim(users.GetDisplayName(structureVersion.ModifiedBy)));
                        reportRecord.AddItem(Strings.Trim(structureVersion.StatusText));
                        reportRecord.Tag = structureVersion;
                        if (Aborted)
                        {
                            break;
                        }
                    }
                }
            }
            // Populate runs once, after every kind has been added. It is skipped entirely on the
            // early return for a null model.
            if (populate)
            {
                base.Populate();
            }
        }

        /// <summary>
        /// Shows the specified model.
        /// </summary>
        /// <param name="model">The model.</param>
        public void ShowModelData(API.Model model)
        {
            // A null model does nothing at all, not even the Clear, so the grid keeps its previous
            // rows and layout.
            if (model != null)
                this.ShowModelData(model.Profiles, model.Curves, model.Matrices, model.Options, model.Structures);
        }

        /// <summary>
        /// Shows the model data.
        /// </summary>
        /// <param name="profiles">The profiles.</param>
        /// <param name="curves">The curves.</param>
        /// <param name="matrices">The matrices.</param>
        public void ShowModelData(API.Profiles profiles, Curves curves, Matrices matrices)
        {
            // Passes null for options. The call chain ends in the five-argument overload, whose
            // Clear runs however many collections are null.
            this.ShowModelData(profiles, curves, matrices, null);
        }

        /// <summary>
        /// Shows the model data.
        /// </summary>
        /// <param name="profiles">The profiles.</param>
        /// <param name="curves">The curves.</param>
        /// <param name="matrices">The matrices.</param>
        /// <param name="options">The options.</param>
        public void ShowModelData(Profiles profiles, Curves curves, Matrices matrices, Options options)
        {
            // Passes null for structures so the five-argument overload is reached.
            this.ShowModelData(profiles, curves, matrices, options, null);
        }

        /// <summary>
        /// Shows the model data.
        /// </summary>
        /// <param name="profiles">The profiles.</param>
        /// <param name="curves">The curves.</param>
        /// <param name="matrices">The matrices.</param>
        /// <param name="options">The options.</param>
        /// <param name="structures">The structures.</param>
        public void ShowModelData(Profiles profiles, Curves curves, Matrices matrices, Options options, Structures structures)
        {
            // Clearing first makes every ShowModelData overload replace the grid's rows, whereas
            // AddModelData alone adds to them.
            base.Clear();
            // Both the layout switch and the adding happen inside AddModelData, after the grid has
            // been cleared.
            this.AddModelData(profiles, curves, matrices, options, structures);
        }

        /// <summary>
        /// Adds the model data.
        /// </summary>
        /// <param name="profiles">The profiles.</param>
        /// <param name="curves">The curves.</param>
        /// <param name="matrices">The matrices.</param>
        public void AddModelData(Profiles profiles, Curves curves, Matrices matrices)
        {
            // Passes null for options, and through the next overload also for structures. How a
            // null collection is handled is up to AddOptions and AddStructures.
            this.AddModelData(profiles, curves, matrices, null);
        }

        /// <summary>
        /// Adds the model data.
        /// </summary>
        /// <param name="profiles">The profiles.</param>
        /// <param name="curves">The curves.</param>
        /// <param name="matrices">The matrices.</param>
        /// <param name="options">The options.</param>
        public void AddModelData(Profiles profiles, Curves curves, Matrices matrices, Options options)
        {
            // Passes null for structures to reach the five-argument overload.
            this.AddModelData(profiles, curves, matrices, options, null);
        }

        /// <summary>
        /// Adds the model data.
        /// </summary>
        /// <param name="profiles">The profiles.</param>
        /// <param name="curves">The curves.</param>
        /// <param name="matrices">The matrices.</param>
        /// <param name="options">The options.</param>
        /// <param name="structures">The structures.</param>
        public void AddModelData(Profiles profiles, Curves curves, Matrices matrices, Options options, Structures structures)
        {
            // This is the same check as in AddVersions, but for the data layout. It runs before
            // any helper adds rows.
            if (_ViewMode != IdeViewMode.ModelData)
                ShowColumns(IdeViewMode.ModelData);
            // The fixed call order groups the rows by kind: profiles, curves, matrices, options,
            // then structures.
            AddProfiles(profiles);
            AddCurves(curves);
            AddMatrices(matrices);
            AddOptions(options);
            AddStructures(structures);
        }
    }
}
