/*
 * Fills and queries the browser grid for three kinds of item: matrices, option tenor versions and
 * option versions. Each kind follows the same path: switch the grid to that kind's column layout
 * through ShowColumns, add one record per item with its cells in column order, keep the item
 * itself in the record's Tag, then repopulate the control and raise the populate event. The
 * update, select and selection-reading members depend on that Tag and on the column order, and
 * each first checks the current view mode. Matrix members test the mode as a flag, while version
 * members need an exact mode match.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using XtremeReportControl;
using Strings = ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gdm.Extensibility
{
    public partial class IdeBrowserExt : IdeBrowser, IAppExt, IApp, IGdmAPI, IGdmBaseAPI
    {
        /// <summary>
        /// Bulk-adds matrix rows after the existing ones. The template properties, data types and
        /// units are fetched once, before the loop, instead of once per row. When Aborted turns
        /// true, the loop stops, but rows already added are still populated and the populate event
        /// is still raised.
        /// </summary>
        public void AddMatrices(Matrices matrices)
        {
            // The view mode is tested as a flag, so a combined mode that includes Matrices keeps
            // its columns. Columns are switched before the null check, so a null list still leaves
            // the grid in matrix layout.
            if (!((IdeViewMode)_ViewMode).HasFlag(IdeViewMode.Matrices))
            {
                ShowColumns(IdeViewMode.Matrices);
            }

            if (matrices == null)
                return;

            TemplateProperties templateProps = GetContextTemplateProperties();
            
            DataTypes dataTypes = Types.DataTypes;
            Units units = Types.Units;

            foreach (var matrix in matrices)
            {
                var row = Control.Records.Add();
                // Column 0 holds no text, only an icon. UpdateMatrix never rewrites columns 0 and
                // 1, so they keep the values set here.
                row.AddItem(string.Empty).Icon = 1251;
                row.AddItem(matrix.Id);
                row.AddItem(Strings.Trim(matrix.Name));
                // Column 3 shows the template's display name for this matrix, which is looked up
                // from both the name and the data type.
                row.AddItem(Strings.Trim(templateProps.GetDisplayName(matrix.Name, matrix.DataTypeId)));
                row.AddItem(Strings.Trim(dataTypes.GetDisplayName(matrix.DataTypeId)));
                row.AddItem(Strings.Trim(matrix.Provider));
                row.AddItem(Strings.Trim(matrix.Currency));
                row.AddItem(units.GetDisplayName(matrix.Unit));
                row.AddItem(Strings.Trim(matrix.Uri));
                // The Tag holds the matrix itself. SelMatrix, GetSelMatrices and UpdateMatrix read
                // it back from here.
                row.Tag = matrix;

                if (Aborted)
                    break;
            }
            Control.Populate();

            RaiseOnPopulate();
        }

        /// <summary>
        /// Same as the two-argument overload, but the new row is not selected.
        /// </summary>
        public void AddMatrix(Matrix matrix)
        {
            AddMatrix(matrix, false);
        }
        /// <summary>
        /// Adds a single matrix row, using the same cell order as AddMatrices. Unlike the bulk
        /// method, it fetches the template properties, data types and units on every call.
        /// </summary>
        public void AddMatrix(Matrix matrix, bool selected)
        {
            if (!((IdeViewMode)_ViewMode).HasFlag(IdeViewMode.Matrices))
            {
                ShowColumns(IdeViewMode.Matrices);
            }

            if (matrix == null)
                return;

            var row = Control.Records.Add();
            row.AddItem(string.Empty).Icon = 1251;
            row.AddItem(matrix.Id);
            row.AddItem(Strings.Trim(matrix.Name));
            row.AddItem(Strings.Trim(GetContextTemplateProperties().GetDisplayName(matrix.Name, matrix.DataTypeId)));
            row.AddItem(Strings.Trim(Types.DataTypes.GetDisplayName(matrix.DataTypeId)));
            row.AddItem(Strings.Trim(matrix.Provider));
            row.AddItem(Strings.Trim(matrix.Currency));
            row.AddItem(Types.Units.GetDisplayName(matrix.Unit));
            row.AddItem(Strings.Trim(matrix.Uri));
            row.Tag = matrix;
            // The row is selected only after Populate, so that the new record has a displayed row
            // to select.
            Control.Populate();
            if (selected)
            {
                SelectRow(row);
            }
            RaiseOnPopulate();
        }
        /// <summary>
        /// Rewrites the currently selected record rather than searching for a record with the
        /// matrix's Id. Nothing happens when the mode lacks the Matrices flag, when the matrix is
        /// null, when no record is selected, or when the selected record's Tag is not a Matrix.
        /// </summary>
        public void UpdateMatrix(Matrix matrix)
        {
            if (!((IdeViewMode)_ViewMode).HasFlag(IdeViewMode.Matrices) || matrix == null)
                return;

            var row = GetSelRecord();
            if (!(row?.Tag is Matrix))
                return;

            // Cell indexes follow the order used in AddMatrix: 2 is name, 3 is template display
            // name, 4 is data type and so on up to 8, the Uri. Column 0 (icon) and column 1 (Id)
            // keep their old values.
            row[2].Value = Strings.Trim(matrix.Name);
            row[3].Value = Strings.Trim(GetContextTemplateProperties().GetDisplayName(matrix.Name, matrix.DataTypeId));
            row[4].Value = Strings.Trim(Types.DataTypes.GetDisplayName(matrix.DataTypeId));
            row[5].Value = Strings.Trim(matrix.Provider);
            row[6].Value = Strings.Trim(matrix.Currency);
            row[7].Value = Types.Units.GetDisplayName(matrix.Unit);
            row[8].Value = Strings.Trim(matrix.Uri);
            // Replacing the Tag makes SelMatrix return the new instance from now on.
            row.Tag = matrix;
            Populate();
        }

        /// <summary>
        /// Acts only when the mode is exactly Profiles or ModelData. It selects the first non-group
        /// row whose Tag is a MatrixInfo with this Id.
        /// </summary>
        public void SelectMatrix(int id)
        {
            if (_ViewMode != IdeViewMode.Profiles &&
                _ViewMode != IdeViewMode.ModelData)
                return;

            SelectRow(p => !p.GroupRow && p.Record.Tag is MatrixInfo && ((MatrixInfo)p.Record.Tag).Id == id);
        }
        public void SelectMatrix(string uri)
        {
            if (_ViewMode != IdeViewMode.Profiles &&
                _ViewMode != IdeViewMode.ModelData)
                return;

            // Uri matching uses ordinal comparison that ignores case. For example, a Uri that
            // differs from the argument only in letter case still matches.
            SelectRow(p => !p.GroupRow && p.Record.Tag is MatrixInfo && string.Compare(((MatrixInfo)p.Record.Tag).Uri, uri, System.StringComparison.OrdinalIgnoreCase) == 0);
        }
        /// <summary>
        /// Both object overloads delegate to the Id overload, so they follow its view-mode rules. A
        /// null argument does nothing.
        /// </summary>
        public void SelectMatrix(Matrix matrix)
        {
            if (matrix != null)
            {
                SelectMatrix(matrix.Id);
            }
        }
        public void SelectMatrix(MatrixInfo matrix)
        {
            if (matrix != null)
            {
                SelectMatrix(matrix.Id);
            }
        }

        /// <summary>
        /// Returns null when the mode lacks the Matrices flag, when no record is selected, or when
        /// the selected record's Tag is not a Matrix.
        /// </summary>
        public Matrix SelMatrix
        {
            get
            {
                if (((IdeViewMode)_ViewMode).HasFlag(IdeViewMode.Matrices))
                {
                    return GetSelRecord()?.Tag as Matrix;
                }

                return null;
            }
        }
        /// <summary>
        /// The TriState argument is passed straight on to the base GetSelItems, which chooses the
        /// rows whose Tag is collected. The Id and Uri variants then project that result.
        /// </summary>
        public IEnumerable<int> GetSelMatrixIds(TriState selected = TriState.True)
        {
            return GetSelMatrices(selected).GetIds();
        }
        public IEnumerable<string> GetSelMatrixUris(TriState selected = TriState.True)
        {
            return GetSelMatrices(selected).GetUris();
        }
        public IEnumerable<Matrix> GetSelMatrices(TriState selected = TriState.True)
        {
            // Returns an empty array instead of null when the mode lacks Matrices, so callers can
            // always enumerate the result.
            return !((IdeViewMode)_ViewMode).HasFlag(IdeViewMode.Matrices) ? new Matrix[0] : base.GetSelItems<Matrix>(selected);
        }

        /// <summary>
        /// Clears the grid before adding, so the list replaces what was shown.
        /// </summary>
        public void ShowOptionTenorVersions(OptionTenorVersions versions)
        {
            Clear();
            AddOptionTenorVersions(versions);
        }
        /// <summary>
        /// A null tenor returns early, so the grid is neither cleared nor switched to version
        /// columns.
        /// </summary>
        public void ShowOptionTenorVersions(OptionTenor tenor)
        {
            if (tenor != null)
            {
                ShowOptionTenorVersions(tenor.Versions);
            }
        }
        public void AddOptionTenorVersions(OptionTenorVersions versions)
        {
            // Version views compare the mode for equality, not as a flag, so any other mode
            // switches the columns first.
            if (_ViewMode != IdeViewMode.OptionTenorVersions)
            {
                ShowColumns(IdeViewMode.OptionTenorVersions);
            }

            if (versions == null)
                return;

            Users users = Security.Users;

            foreach (var version in versions)
            {
                var row = Control.Records.Add();
                // Column 0 carries the version status, set by SetVersionStatus, in place of a
                // fixed icon. UpdateOptionTenorVersion refreshes it the same way.
                SetVersionStatus(row.AddItem(string.Empty), version);
                row.AddItem(version.Id);
                row.AddItem(Strings.Trim(version.Name));
                row.AddItem(Strings.Trim(version.Source));
                row.AddItem(Strings.Trim(version.Resource));
                // RangeUri occupies column 5 only in the tenor-version layout. The option-version
                // layout has no such column, so its later columns sit one index lower.
                row.AddItem(Strings.Trim(version.RangeUri));
                row.AddItem(Strings.Trim(version.ModifiedReason));
                // The modified date is formatted with the global short date-time format. The same
                // arguments are passed to SetValue when the row is updated.
                row.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                row.AddItem(Strings.Trim(users.GetDisplayName(version.ModifiedBy)));
                row.AddItem(Strings.Trim(version.Uri));
                row.AddItem(Strings.Trim(version.StatusText));
                row.Tag = version;
                // Rows already added stay in the grid when the loop is aborted.
                if (Aborted)
                    break;
            }

            Control.Populate();
            RaiseOnPopulate();
        }
        public void AddOptionTenorVersion(OptionTenorVersion version)
        {
            AddOptionTenorVersion(version, false);
        }
        /// <summary>
        /// Adds a single tenor-version row in the same cell order as AddOptionTenorVersions. When
        /// selected is true, it selects the row after populating.
        /// </summary>
        public void AddOptionTenorVersion(OptionTenorVersion version, bool selected)
        {
            if (_ViewMode != IdeViewMode.OptionTenorVersions)
            {
                ShowColumns(IdeViewMode.OptionTenorVersions);
            }

            if (version == null)
                return;

            var row = Control.Records.Add();
            SetVersionStatus(row.AddItem(string.Empty), version);
            row.AddItem(version.Id);
            row.AddItem(Strings.Trim(version.Name));
            row.AddItem(Strings.Trim(version.Source));
            row.AddItem(Strings.Trim(version.Resource));
            row.AddItem(Strings.Trim(version.RangeUri));
            row.AddItem(Strings.Trim(version.ModifiedReason));
            row.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            row.AddItem(Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy)));
            row.AddItem(Strings.Trim(version.Uri));
            row.AddItem(Strings.Trim(version.StatusText));
            row.Tag = version;
            Control.Populate();
            if (selected)
            {
                SelectRow(row);
            }
            RaiseOnPopulate();
        }
        /// <summary>
        /// Like UpdateMatrix, this rewrites the selected record, but it rewrites every column,
        /// including the status cell and the Id. It needs the mode to be exactly
        /// OptionTenorVersions and the selected Tag to be an OptionTenorVersion.
        /// </summary>
        public void UpdateOptionTenorVersion(OptionTenorVersion version)
        {
            if (_ViewMode != IdeViewMode.OptionTenorVersions || version == null)
                return;

            var row = GetSelRecord();
            if (!(row?.Tag is OptionTenorVersion))
                return;

            SetVersionStatus(row[0], version);
            row[1].Value = version.Id;
            row[2].Value = Strings.Trim(version.Name);
            row[3].Value = Strings.Trim(version.Source);
            row[4].Value = Strings.Trim(version.Resource);
            row[5].Value = Strings.Trim(version.RangeUri);
            row[6].Value = Strings.Trim(version.ModifiedReason);
            row[7].SetValue(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            row[8].Value = Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy));
            row[9].Value = Strings.Trim(version.Uri);
            // The status text is written without Strings.Trim here, while the add methods trim it.
            row[10].Value = version.StatusText;
            row.Tag = version;
            Populate();
        }

        public IEnumerable<int> GetSelOptionTenorVersionIds(TriState selected = TriState.True)
        {
            return GetSelOptionTenorVersions(selected).GetIds();
        }
        public IEnumerable<string> GetSelOptionTenorVersionUris(TriState selected = TriState.True)
        {
            return GetSelOptionTenorVersions(selected).GetUris();
        }
        public IEnumerable<OptionTenorVersion> GetSelOptionTenorVersions(TriState selected = TriState.True)
        {
            // Returns an empty array instead of null when the tenor-version view is not shown.
            return _ViewMode != IdeViewMode.OptionTenorVersions ? new OptionTenorVersion[0] : base.GetSelItems<OptionTenorVersion>(selected);
        }

        public void SelectOptionTenorVersion(int id)
        {
            if (_ViewMode != IdeViewMode.OptionTenorVersions)
                return;

            // Acts only in the tenor-version view. It selects the first non-group row whose Tag is
            // an OptionTenorVersion with this Id.
            SelectRow(p => !p.GroupRow && p.Record.Tag is OptionTenorVersion && ((OptionTenorVersion)p.Record.Tag).Id == id);
        }
        public void SelectOptionTenorVersion(string uri)
        {
            if (_ViewMode != IdeViewMode.OptionTenorVersions)
                return;

            // The Uri is compared with an ordinal, case-insensitive comparison.
            SelectRow(p => !p.GroupRow && p.Record.Tag is OptionTenorVersion && string.Compare(((OptionTenorVersion)p.Record.Tag).Uri, uri, System.StringComparison.OrdinalIgnoreCase) == 0);
        }
        public void SelectOptionTenorVersion(OptionTenorVersion version)
        {
            if (version != null)
            {
                SelectOptionTenorVersion(version.Id);
            }
        }

        /// <summary>
        /// Returns null outside the tenor-version view, when nothing is selected, or when the Tag
        /// has a different type.
        /// </summary>
        public OptionTenorVersion SelOptionTenorVersion
        {
            get
            {
                if (_ViewMode == IdeViewMode.OptionTenorVersions)
                {
                    return GetSelRecord()?.Tag as OptionTenorVersion;
                }

                return null;
            }
        }

        public void ShowOptionVersions(OptionVersions versions)
        {
            Clear();
            AddOptionVersions(versions);
        }
        /// <summary>
        /// A null option date returns early and leaves the grid untouched.
        /// </summary>
        public void ShowOptionVersions(OptionDate optionDate)
        {
            if (optionDate != null)
            {
                ShowOptionVersions(optionDate.Versions);
            }
        }
        /// <summary>
        /// Bulk-adds option-version rows. The layout matches the tenor-version layout except that
        /// it has no RangeUri column, so the status text ends up in column 9.
        /// </summary>
        public void AddOptionVersions(OptionVersions versions)
        {
            if (_ViewMode != IdeViewMode.OptionVersions)
            {
                ShowColumns(IdeViewMode.OptionVersions);
            }

            if (versions == null)
                return;

            // The user list is fetched once and reused to resolve each version's ModifiedBy
            // display name.
            Users users = Security.Users;

            foreach (var version in versions)
            {
                var row = Control.Records.Add();
                SetVersionStatus(row.AddItem(string.Empty), version);
                row.AddItem(version.Id);
                row.AddItem(Strings.Trim(version.Name));
                row.AddItem(Strings.Trim(version.Source));
                row.AddItem(Strings.Trim(version.Resource));
                row.AddItem(Strings.Trim(version.ModifiedReason));
                row.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                row.AddItem(Strings.Trim(users.GetDisplayName(version.ModifiedBy)));
                row.AddItem(Strings.Trim(version.Uri));
                row.AddItem(Strings.Trim(version.StatusText));
                row.Tag = version;
                if (Aborted)
                    break;
            }

            Control.Populate();
            RaiseOnPopulate();
        }
        public void AddOptionVersion(OptionVersion version)
        {
            AddOptionVersion(version, false);
        }
        /// <summary>
        /// Single-row counterpart of AddOptionVersions, with the same cell order. The row is
        /// selected after Populate when requested.
        /// </summary>
        public void AddOptionVersion(OptionVersion version, bool selected)
        {
            if (_ViewMode != IdeViewMode.OptionVersions)
            {
                ShowColumns(IdeViewMode.OptionVersions);
            }

            if (version == null)
                return;

            var row = Control.Records.Add();
            SetVersionStatus(row.AddItem(string.Empty), version);
            row.AddItem(version.Id);
            row.AddItem(Strings.Trim(version.Name));
            row.AddItem(Strings.Trim(version.Source));
            row.AddItem(Strings.Trim(version.Resource));
            row.AddItem(Strings.Trim(version.ModifiedReason));
            row.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            row.AddItem(Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy)));
            row.AddItem(Strings.Trim(version.Uri));
            row.AddItem(Strings.Trim(version.StatusText));
            row.Tag = version;
            Control.Populate();
            if (selected)
            {
                SelectRow(row);
            }
            RaiseOnPopulate();
        }
    }
}
