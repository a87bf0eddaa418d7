/*
 * Shows matrix versions, tenors, dates and matrices as rows of a report grid, and reads back or
 * changes which of those rows is selected. Each row keeps its domain object in Tag, and the
 * selection getters, Select methods and GetSel methods all find rows by that Tag. The _ViewMode
 * field gates almost every call, so a call made in the wrong mode does nothing or returns null or
 * an empty array. Show methods clear the grid and then call Add. Add methods switch the column
 * layout with ShowColumns, append rows, call Control.Populate once and then raise RaiseOnPopulate.
 * Update methods rewrite the selected row in place, using the same cell order the Add methods
 * build.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Settings;


namespace ObteTo.Gdm.Extensibility
{
    using CoreCtrl = ObteTo.Gdm.Controls;
    using CoreDial = ObteTo.Gdm.Dialogs;

    public partial class IdeBrowserExt : IdeBrowser, IAppExt, IApp, IGdmAPI, IGdmBaseAPI
    {
        // Matrix Version interface msg.
        public void UpdateMatrixVersion(MatrixVersion version)
        {
            // Calls are ignored unless the grid is in MatrixVersions mode, so updating a version
            // while tenors or dates are shown changes nothing.
            if (_ViewMode != IdeViewMode.MatrixVersions || version == null) return;

            // The target row is the selected row, not a row found by Id, so callers must select
            // the matching row first, for example with SelectMatrixVersion(version.Id).
            var record = GetSelRecord();
            if (!(record?.Tag is MatrixVersion)) return;

            // Cells 1 to 9 are written by fixed index, so they must match the row layout used for
            // version rows.
            SetVersionStatus(record[0], version, false);
            record[1].Value = version.Id;
            record[2].Value = Strings.Trim(version.Name);
            record[3].Value = Strings.Trim(version.Source);
            record[4].Value = Strings.Trim(version.Resource);
            record[5].Value = Strings.Trim(version.ModifiedReason);
            record[6].SetValue(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            record[7].Value = Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy));
            record[8].Value = Strings.Trim(version.Uri);
            record[9].Value = version.StatusText;
            // Re-tagging is needed because SelMatrixVersion and GetSelMatrixVersions read Tag, not
            // the cell values.
            record.Tag = version;
            Populate();
        }

        public IEnumerable<int> GetSelMatrixVersionIds(TriState selected = TriState.True)
        {
            // The selection is projected to its Ids through GetIds, so this and the Uri variant
            // follow whatever filter GetSelMatrixVersions applies.
            return GetSelMatrixVersions(selected).GetIds();
        }

        public IEnumerable<String> GetSelMatrixVersionUris(TriState selected = TriState.True)
        {
            return GetSelMatrixVersions(selected).GetUris();
        }

        public IEnumerable<MatrixVersion> GetSelMatrixVersions(TriState selected = TriState.True)
        {
            // Unlike the tenor and date getters, this one also accepts ModelVersions mode, so
            // version rows can be read back from either view.
            if ((_ViewMode != IdeViewMode.MatrixVersions) &&
                (_ViewMode != IdeViewMode.ModelVersions))
            {
                // An empty array is returned instead of null, so callers can enumerate the result
                // without a null check.
                return new MatrixVersion[] {};
            }
            return GetSelItems<MatrixVersion>(selected);
        }

        public void SelectMatrixVersion(int id)
        {
            if (_ViewMode != IdeViewMode.MatrixVersions) return;
            // The predicate skips group rows and any row tagged with another type before the cast,
            // so the cast cannot fail.
            SelectRow(p => !p.GroupRow && (p.Record.Tag is MatrixVersion) &&
                ((MatrixVersion)p.Record.Tag).Id == id);
        }
        public void SelectMatrixVersion(string uri)
        {
            if (_ViewMode != IdeViewMode.MatrixVersions) return;
            // The Uri match ignores case under ordinal rules, so "ABC" and "abc" select the same
            // row; string.Compare treats two nulls as equal, so a null uri matches a row whose Uri
            // is null.
            SelectRow(p => !p.GroupRow && (p.Record.Tag is MatrixVersion) &&
                string.Compare(((MatrixVersion)p.Record.Tag).Uri, uri, 
                        StringComparison.OrdinalIgnoreCase) == 0);
        }
        public void SelectMatrixVersion(MatrixVersion version)
        {
            // A null version is ignored; otherwise matching goes through the Id overload, so any
            // row with the same Id is selected, not only the same object.
            if (version != null) SelectMatrixVersion(version.Id);
        }

        public MatrixVersion SelMatrixVersion
        {
            get 
            {
                // This returns null outside MatrixVersions mode, when nothing is selected, or when
                // the selected row holds another type.
                return (_ViewMode == IdeViewMode.MatrixVersions) ?
                    GetSelRecord()?.Tag as MatrixVersion : null;
            }
        }

        public void ShowMatrixTenors(MatrixTenors tenors)
        {
            // Clear runs first, so the tenors replace the grid contents rather than being
            // appended.
            Clear();
            AddMatrixTenors(tenors);
        }
        public void ShowMatrixTenors(Matrix matrix)
        {
            // A null matrix leaves the grid as it is, without even clearing it.
            if (matrix != null) ShowMatrixTenors(matrix.Tenors);
        }

        public void AddMatrixTenors(MatrixTenors tenors)
        {
            // The column layout switches before the null check, so AddMatrixTenors(null) still
            // changes the view to tenor columns.
            if (_ViewMode != IdeViewMode.MatrixTenors) ShowColumns(IdeViewMode.MatrixTenors);
            if (tenors == null) return;

            // The data type and unit lookups are fetched once and reused for every row.
            var dataTypes = Types.DataTypes;
            var units = Types.Units;
            foreach (var tenor in tenors)
            {
                // Each row gets nine cells in order: icon, Id, Name, data type name, Provider,
                // Currency, unit name, Uri and DefaultVersion. UpdateMatrixTenor writes record[0]
                // to record[8] in the same order, so change both together.
                var record = Control.Records.Add();
                record.AddItem(String.Empty).Icon = 1298;
                record.AddItem(tenor.Id);
                record.AddItem(Strings.Trim(tenor.Name));
                record.AddItem(Strings.Trim(dataTypes.GetDisplayName(tenor.DataTypeId, "")));
                record.AddItem(Strings.Trim(tenor.Provider));
                record.AddItem(Strings.Trim(tenor.Currency));
                record.AddItem(units.GetDisplayName(tenor.Unit));
                record.AddItem(Strings.Trim(tenor.Uri));
                record.AddItem(Strings.Trim(tenor.DefaultVersion));
                record.Tag = tenor;

                // Aborted is checked after the row is added, so the current tenor stays in the
                // grid. The rows added so far are still populated and reported.
                if (Aborted) break;
            }
            Control.Populate();
            RaiseOnPopulate();
        }
        public void AddMatrixTenor(MatrixTenor tenor)
        {
            // This overload adds the row without selecting it.
            AddMatrixTenor(tenor, false);
        }
        public void AddMatrixTenor(MatrixTenor tenor, bool selected)
        {
            if (_ViewMode != IdeViewMode.MatrixTenors) ShowColumns(IdeViewMode.MatrixTenors);
            if (tenor == null) return;

            // Duplicates are not checked, so adding the same tenor twice gives two rows.
            var record = Control.Records.Add();
            record.AddItem(String.Empty).Icon = 1298;
            record.AddItem(tenor.Id);
            record.AddItem(Strings.Trim(tenor.Name));
            record.AddItem(Strings.Trim(Types.DataTypes.GetDisplayName(tenor.DataTypeId, "")));
            record.AddItem(Strings.Trim(tenor.Provider));
            record.AddItem(Strings.Trim(tenor.Currency));
            record.AddItem(Types.Units.GetDisplayName(tenor.Unit));
            record.AddItem(Strings.Trim(tenor.Uri));
            record.AddItem(Strings.Trim(tenor.DefaultVersion));
            record.Tag = tenor;

            Control.Populate();
            // The new row is selected after Populate and before RaiseOnPopulate, so handlers of
            // that event see it already selected.
            if (selected) SelectRow(record);
            RaiseOnPopulate();
        }

        public void UpdateMatrixTenor(MatrixTenor tenor)
        {
            if (_ViewMode != IdeViewMode.MatrixTenors || tenor == null) return;

            var record = GetSelRecord();
            // This update only proceeds when the selected row's tag is a MatrixTenor; the row is then
            // re-tagged with the MatrixTenor passed in.
            if (!(record?.Tag is MatrixTenor)) return;

            // The icon is set again so the row looks like a freshly added tenor row.
            record[0].Icon = 1298;
            record[1].Value = tenor.Id;
            record[2].Value = Strings.Trim(tenor.Name);
            record[3].Value = Strings.Trim(Types.DataTypes.GetDisplayName(tenor.DataTypeId, ""));
            record[4].Value = Strings.Trim(tenor.Provider);
            record[5].Value = Strings.Trim(tenor.Currency);
            record[6].Value = Types.Units.GetDisplayName(tenor.Unit);
            record[7].Value = Strings.Trim(tenor.Uri);
            record[8].Value = Strings.Trim(tenor.DefaultVersion);
            record.Tag = tenor;
            // Populate makes the grid redraw with the new cell values.
            Populate();
        }


        public void SelectMatrixTenor(int id)
        {
            if (_ViewMode != IdeViewMode.MatrixTenors) return;
            // Tenor rows are matched by Id, skipping group rows and rows tagged with other types.
            SelectRow(p => !p.GroupRow && (p.Record.Tag is MatrixTenor) &&
                ((MatrixTenor)p.Record.Tag).Id == id);
        }
        public void SelectMatrixTenor(string uri)
        {
            if (_ViewMode != IdeViewMode.MatrixTenors) return;
            // The comparison is ordinal and ignores case, as in SelectMatrixVersion(string).
            SelectRow(p => !p.GroupRow && (p.Record.Tag is MatrixTenor) &&
                string.Compare(((MatrixTenor)p.Record.Tag).Uri, uri, 
                        StringComparison.OrdinalIgnoreCase) == 0);
        }
        public void SelectMatrixTenor(MatrixTenor tenor)
        {
            // A null tenor is ignored, and matching is by Id through the overload above.
            if (tenor != null) SelectMatrixTenor(tenor.Id);
        }

        public MatrixTenor SelMatrixTenor
        {
            get 
            {
                // This returns null outside MatrixTenors mode or when the selected row is not a
                // tenor.
                return (_ViewMode == IdeViewMode.MatrixTenors) ?
                    GetSelRecord()?.Tag as MatrixTenor : null;
            }
        }

        public IEnumerable<int> GetSelMatrixTenorIds(TriState selected = TriState.True)
        {
            return GetSelMatrixTenors(selected).GetIds();
        }

        public IEnumerable<String> GetSelMatrixTenorUris(TriState selected = TriState.True)
        {
            return GetSelMatrixTenors(selected).GetUris();
        }

        public IEnumerable<MatrixTenor> GetSelMatrixTenors(TriState selected = TriState.True)
        {
            // An empty array is returned outside MatrixTenors mode, so GetSelMatrixTenorIds and
            // GetSelMatrixTenorUris also return empty results there.
            if (_ViewMode != IdeViewMode.MatrixTenors)
            {
                return new MatrixTenor[] { };
            }
            return GetSelItems<MatrixTenor>(selected);
        }

        public void ShowMatrixDates(MatrixDates matrixDates)
        {
            // The dates replace the grid contents.
            Clear();
            AddMatrixDates(matrixDates);
        }
        public void ShowMatrixDates(Matrix matrix)
        {
            if (matrix != null) ShowMatrixDates(matrix.MatrixDates);
        }

        public void ShowMatrixDates(MatrixDates matrixDates, int month, int year)
        {
            // This clears the grid and then adds only the dates that fit the month and year
            // filter.
            Clear();
            AddMatrixDates(matrixDates, month, year);
        }
        public void ShowMatrixDates(Matrix matrix, int month, int year)
        {
            if (matrix != null) ShowMatrixDates(matrix.MatrixDates, month, year);
        }

        public void AddMatrixDates(MatrixDates matrixDates)
        {
            if (_ViewMode != IdeViewMode.MatrixDates) ShowColumns(IdeViewMode.MatrixDates);
            // As with tenors, the columns switch even when matrixDates is null.
            if (matrixDates == null) return;

            foreach (var matrixDate in matrixDates)
            {
                var record = Control.Records.Add();
                // The icon depends on IsLocked; UpdateMatrixDate and AddMatrixDate use the same
                // rule.
                record.AddItem(String.Empty).Icon = (matrixDate.IsLocked) ? 1294 : 1254;
                record.AddItem(matrixDate.Id);
                // OnDate is stored through the formatting overload, using
                // GlobalSettings.OnDateFormat and the caption "On Date".
                record.AddItem(matrixDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
                record.AddItem(Strings.Trim(matrixDate.Uri));
                record.AddItem(Strings.Trim(matrixDate.DefaultVersion));
                record.Tag = matrixDate;

                // Aborted stops the loop but keeps the rows already added.
                if (Aborted) break;
            }
            Control.Populate();
            RaiseOnPopulate();
        }
        public void AddMatrixDates(MatrixDates matrixDates, int month, int year)
        {
            if (_ViewMode != IdeViewMode.MatrixDates) ShowColumns(IdeViewMode.MatrixDates);
            if (matrixDates != null)
            {
                // The year must lie in the range DateTime supports; year 0 fails because
                // DateTime.MinValue.Year is 1, and such a call falls through to adding every date.
                if ((year).IsBetween(DateTime.MinValue.Year, DateTime.MaxValue.Year))
                {
                    foreach (var matrixDate in matrixDates)
                    {
                        // Only dates in the requested year are added.
                        if (matrixDate.OnDate.Year.Equals(year))
                        {
                            // A month outside 1 to 12 turns off month filtering. With month 0,
                            // every date in the year is added; with month 3, only dates whose
                            // month is 3 are added.
                            if (month.IsBetween(1, 12) == false || matrixDate.OnDate.Month.Equals(month))
                            {
                                var record = Control.Records.Add();
                                record.AddItem(String.Empty).Icon = (matrixDate.IsLocked) ? 1294 : 1254;
                                record.AddItem(matrixDate.Id);
                                record.AddItem(matrixDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
                                record.AddItem(Strings.Trim(matrixDate.Uri));
                                record.AddItem(Strings.Trim(matrixDate.DefaultVersion));
                                record.Tag = matrixDate;
                            }
                        }
                        // Aborted is checked for every date, including those the filter skipped.
                        if (Aborted) break;
                    }
                    Control.Populate();
                    RaiseOnPopulate();
                    // This return keeps the unfiltered fallback below from adding the dates a
                    // second time.
                    return;
                }
                //.. If we are here, we were not able to add either the years (or months and years)
                //.. for one reason or another. Instead we will add all of the matrix dates we were
                //.. given.
            }
            //.. Add all Matrix Dates
            AddMatrixDates(matrixDates);
        }

        public void AddMatrixDate(MatrixDate matrixDate)
        {
            // This overload adds the date without selecting it.
            AddMatrixDate(matrixDate, false);
        }
        public void AddMatrixDate(MatrixDate matrixDate, bool selected)
        {
            if (_ViewMode != IdeViewMode.MatrixDates) ShowColumns(IdeViewMode.MatrixDates);
            if (matrixDate == null) return;

            // Each row gets five cells: icon, Id, OnDate, Uri and DefaultVersion. UpdateMatrixDate
            // writes record[0] to record[4] in the same order.
            var record = Control.Records.Add();
            record.AddItem(String.Empty).Icon = (matrixDate.IsLocked) ? 1294 : 1254;
            record.AddItem(matrixDate.Id);
            record.AddItem(matrixDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
            record.AddItem(Strings.Trim(matrixDate.Uri));
            record.AddItem(Strings.Trim(matrixDate.DefaultVersion));
            record.Tag = matrixDate;

            Control.Populate();
            if (selected) SelectRow(record);
            RaiseOnPopulate();
        }

        public void UpdateMatrixDate(MatrixDate matrixDate)
        {
            if (_ViewMode != IdeViewMode.MatrixDates || matrixDate == null) return;

            // The selected row is overwritten, so callers must select the matching date first.
            var record = GetSelRecord();
            if (!(record?.Tag is MatrixDate)) return;

            record[0].Icon = (matrixDate.IsLocked) ? 1294 : 1254;
            record[1].Value = matrixDate.Id;
            // SetValue uses the same format and caption as the AddItem call used when the row was
            // built.
            record[2].SetValue(matrixDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
            record[3].Value = Strings.Trim(matrixDate.Uri);
            record[4].Value = Strings.Trim(matrixDate.DefaultVersion);
            record.Tag = matrixDate;
            Populate();
        }

        public void SelectMatrixDate(int id)
        {
            if (_ViewMode != IdeViewMode.MatrixDates) return;
            // Date rows are matched by Id, skipping group rows and rows of other types.
            SelectRow(p => !p.GroupRow && (p.Record.Tag is MatrixDate) &&
                ((MatrixDate)p.Record.Tag).Id == id);
        }
        public void SelectMatrixDate(string uri)
        {
            if (_ViewMode != IdeViewMode.MatrixDates) return;
            SelectRow(p => !p.GroupRow && (p.Record.Tag is MatrixDate) &&
                string.Compare(((MatrixDate)p.Record.Tag).Uri, uri, 
                        StringComparison.OrdinalIgnoreCase) == 0);
        }
        public void SelectMatrixDate(MatrixDate matrixDate)
        {
            // A null date is ignored, and matching is by Id.
            if (matrixDate != null) SelectMatrixDate(matrixDate.Id);
        }

        public MatrixDate SelMatrixDate
        {
            get 
            {
                // This returns null outside MatrixDates mode or when the selected row is not a
                // date.
                return (_ViewMode == IdeViewMode.MatrixDates) ?
                    GetSelRecord()?.Tag as MatrixDate : null;
            }
        }

        public IEnumerable<int> GetSelMatrixDateIds(TriState selected = TriState.True)
        {
            return GetSelMatrixDates(selected).GetIds();
        }

        public IEnumerable<String> GetSelMatrixDateUris(TriState selected = TriState.True)
        {
            return GetSelMatrixDates(selected).GetUris();
        }

        public IEnumerable<MatrixDate> GetSelMatrixDates(TriState selected = TriState.True)
        {
            // Outside MatrixDates mode this returns an empty array, never null.
            if (_ViewMode != IdeViewMode.MatrixDates)
            {
                return new MatrixDate[] { };
            }
            return GetSelItems<MatrixDate>(selected);
        }

        public void ShowMatrices(Matrices matrices)
        {
            // Matrices replace the grid contents because Clear runs first.
            Clear();
            AddMatrices(matrices);
        }
        public void ShowMatrices(Model model)
        {
            // A null model leaves the grid unchanged.
            if (model != null) ShowMatrices(model.Matrices);
        }
    }
}
