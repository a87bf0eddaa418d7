using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;

using Gdi = System.Drawing;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Default browser for IDEAPP.
    /// </summary>
    public partial class IdeBrowserExt : IdeBrowser
    {
        #region Structures

        /// <summary>
        /// Creates columns for Structure browsing.
        /// </summary>
        /// <param name="structures">The structures to display.</param>
        public void AddStructures(Structures structures)
        {
            // Make sure we are browsing the correct items type
            if (!_ViewMode.HasFlag(IdeViewMode.Structures))
            {
                // The column layout is switched before the null check, so even a null argument
                // leaves the grid in structure mode.
                ShowColumns(IdeViewMode.Structures);
            }

            if (structures == null)
            {
                // A null collection adds no rows and skips Populate and RaiseOnPopulate, so
                // listeners get no populate event.
                return;
            }

            // Get the template properties and type/unit managers
            var cfg = GetContextTemplateProperties();
            // The type and unit managers and the template properties are fetched once here rather
            // than on every row.
            var types = Types.DataTypes;
            var units = Types.Units;

            // Loop through the structures
            foreach (var mx in structures)
            {
                // The order of the AddItem calls sets the column indexes: 0 icon, 1 id, 2 name, 3
                // display name, 4 data type, 5 provider, 6 currency, 7 unit and 8 uri.
                // UpdateStructure writes by these indexes, so a column added or moved here must be
                // mirrored there.
                var record = Control.Records.Add();

                record.AddItem(string.Empty).Icon = 1305;
                record.AddItem(mx.Id);
                record.AddItem(Strings.Trim(mx.Name));
                record.AddItem(Strings.Trim(cfg.GetDisplayName(mx.Name, mx.DataTypeId, false)));
                record.AddItem(Strings.Trim(types.GetDisplayName(mx.DataTypeId, "")));
                record.AddItem(Strings.Trim(mx.Provider));
                record.AddItem(Strings.Trim(mx.Currency));
                record.AddItem(units.GetDisplayName(mx.Unit));
                record.AddItem(Strings.Trim(mx.Uri));
                // The Tag holds the structure itself, and GetSelItems and SelStructure read it
                // back by type. A row whose Tag is of another type is never returned as a
                // structure.
                record.Tag = mx;

                // The abort check comes after the row is filled, so the current row stays in the
                // grid. The loop then stops, and the rows added so far are still populated and
                // shown.
                if (Aborted)
                {
                    break;
                }
            }

            // Show records
            Control.Populate();
            RaiseOnPopulate();
        }

        /// <summary>
        /// Shows a new structure in the browse window.
        /// </summary>
        /// <param name="structure">The structure object to display.</param>
        public void AddStructure(Structure structure)
        {
            // The row is added without being selected.
            AddStructure(structure, false);
        }

        /// <summary>
        /// Shows a new structure in the browse window.
        /// </summary>
        /// <param name="structure">The structure object to display.</param>
        /// <param name="selected">Whether the record is to be selected or not.</param>
        public void AddStructure(Structure structure, bool selected)
        {
            // Do we need to change view mode

            if (!_ViewMode.HasFlag(IdeViewMode.Structures))
            {
                // Structure mode is tested as a flag, so a combined mode that includes Structures
                // keeps its columns and only appends rows.
                ShowColumns(IdeViewMode.Structures);
            }

            // Sanity check
            if (structure == null)
            {
                return;
            }

            // Get the record
            var record = Control.Records.Add();

            // Fill in all columns        
            record.AddItem(string.Empty).Icon = 1305;
            // The cells follow the same column order as AddStructures, which UpdateStructure
            // depends on.
            record.AddItem(structure.Id);
            record.AddItem(Strings.Trim(structure.Name));
            record.AddItem(Strings.Trim(GetContextTemplateProperties().GetDisplayName(structure.Name, structure.DataTypeId, false)));
            record.AddItem(Strings.Trim(Types.DataTypes.GetDisplayName(structure.DataTypeId, "")));
            record.AddItem(Strings.Trim(structure.Provider));
            record.AddItem(Strings.Trim(structure.Currency));
            record.AddItem(Types.Units.GetDisplayName(structure.Unit));
            record.AddItem(Strings.Trim(structure.Uri));
            record.Tag = structure;

            // Show records
            Control.Populate();

            // The selection is made only after Control.Populate, so the new record already has a
            // row to select.
            if (selected)
            {
                SelectRow(record);
            }

            RaiseOnPopulate();
        }

        /// <summary>
        /// Updates the specified structure in the browse window. If window is not in the relevant view mode, nothing is done.
        /// </summary>
        /// <param name="structure">The structure object to update.</param>
        public void UpdateStructure(Structure structure)
        {
            // Sanity checks
            if (!_ViewMode.HasFlag(IdeViewMode.Structures) || structure == null)
            {
                return;
            }

            // This updates the currently selected row, not a row looked up by the structure's id.
            var record = GetSelRecord();
            if (!(record?.Tag is Structure))
            {
                return;
            }
            // Indexes 2 to 8 match the column order set in AddStructures. The id in column 1 is
            // left as it is.
            record[2].Value = Strings.Trim(structure.Name);
            record[3].Value = Strings.Trim(GetContextTemplateProperties().GetDisplayName(structure.Name, structure.DataTypeId, false));
            record[4].Value = Strings.Trim(Types.DataTypes.GetDisplayName(structure.DataTypeId, ""));
            record[5].Value = Strings.Trim(structure.Provider);
            record[6].Value = Strings.Trim(structure.Currency);
            record[7].Value = Types.Units.GetDisplayName(structure.Unit);
            record[8].Value = Strings.Trim(structure.Uri);
            record.Tag = structure;
            // The new values show only after the grid is populated again.
            Populate();
        }

        /// <summary>
        /// Select record matching the specified Id.
        /// </summary>
        /// <param name="id">Id of an item to select.</param>
        public void SelectStructure(int id)
        {
            if (_ViewMode != IdeViewMode.Profiles && _ViewMode != IdeViewMode.ModelData)
            {
                return;
            }

            // Group rows have no data record behind them, so they are skipped. Only rows tagged
            // with a StructureInfo whose Id matches can be selected.
            SelectRow(p => !p.GroupRow && (p.Record.Tag is StructureInfo) && ((StructureInfo)p.Record.Tag).Id == id);
        }

        /// <summary>
        /// Select record matching the specified Uri.
        /// </summary>
        /// <param name="uri">Uri or name of an item to select</param>
        public void SelectStructure(string uri)
        {
            if (_ViewMode != IdeViewMode.Profiles && _ViewMode != IdeViewMode.ModelData)
            {
                return;
            }

            SelectRow(p =>
            {
                if (p.GroupRow)
                {
                    return false;
                }

                if (p.Record.Tag is StructureInfo info)
                {
                    // The uri is compared without regard to case, so "A/B" and "a/b" select the
                    // same row.
                    return string.Equals(info.Uri, uri, StringComparison.OrdinalIgnoreCase);
                }

                return false;
            });
        }

        /// <summary>
        /// Select record matching the specified object.
        /// </summary>
        /// <param name="structure">Item to select.</param>
        public void SelectStructure(Structure structure)
        {
            if (structure != null)
            {
                SelectStructure(structure.Id);
            }
        }

        /// <summary>
        /// Select record matching the specified object.
        /// </summary>
        /// <param name="structure">Item to select.</param>
        public void SelectStructure(StructureInfo structure)
        {
            if (structure != null)
            {
                SelectStructure(structure.Id);
            }
        }

        /// <summary>
        /// Gets the currently selected structure.
        /// </summary>
        public Structure SelStructure =>
            _ViewMode.HasFlag(IdeViewMode.Structures) ? GetSelRecord()?.Tag as Structure : null;

        /// <summary>
        /// Gets the ids of the  currently selected structures or checked objcts.
        /// </summary>
        /// <param name="selected">Specifies whether to return checked, selected or both items.</param>
        public IEnumerable<int> GetSelStructureIds(TriState selected = TriState.Default)
        {
            // Ids are taken in the same order as the structures returned by GetSelStructures.
            return GetSelStructures(selected).GetIds();
        }

        /// <summary>
        /// Gets the uris of the  currently selected structures or checked objcts.
        /// </summary>
        /// <param name="selected">Specifies whether to return checked, selected or both items.</param>
        public IEnumerable<string> GetSelStructureUris(TriState selected = TriState.Default)
        {
            return GetSelStructures(selected).GetUris();
        }

        /// <summary>
        /// Gets the currently selected structures or checked objcts.
        /// </summary>
        /// <param name="selected">Specifies whether to return checked, selected or both items.</param>
        public IEnumerable<Structure> GetSelStructures(TriState selected = TriState.Default)
        {
            // Outside structure mode this returns an empty array, never null, so callers can
            // enumerate the result without a check.
            return _ViewMode.HasFlag(IdeViewMode.Structures) ? GetSelItems<Structure>(selected) : new Structure[] { };
        }

        #endregion

        #region Matrix Tenor Versions

        /// <summary>
        /// Shows a list of tenor versions in the browse window.
        /// </summary>
        /// <param name="versions">Collection of tenor versions to display.</param>
        public void ShowMatrixTenorVersions(MatrixTenorVersions versions)
        {
            // Show replaces the list, while AddMatrixTenorVersions appends to it.
            Clear();
            AddMatrixTenorVersions(versions);
        }

        /// <summary>
        /// Shows a list of tenor versions in the browse window.
        /// </summary>
        /// <param name="tenor">Tenor object containing the tenor versions to dislay</param>
        public void ShowMatrixTenorVersions(MatrixTenor tenor)
        {
            // A null tenor returns at once, so the grid is not cleared and keeps its current rows.
            if (tenor != null)
            {
                ShowMatrixTenorVersions(tenor.Versions);
            }
        }

        /// <summary>
        /// Adds a list of tenor versions to the current list in the browse window.
        /// </summary>
        /// <param name="versions">Collection of tenor versions to add.</param>
        public void AddMatrixTenorVersions(MatrixTenorVersions versions)
        {
            // Do we need to change view mode
            if (_ViewMode != IdeViewMode.MatrixTenorVersions)
            {
                // Tenor version mode must match exactly, unlike the flag test used for structures.
                // Any other mode, even a combined one, makes the columns switch.
                ShowColumns(IdeViewMode.MatrixTenorVersions);
            }

            // Sanity   
            if (versions == null)
            {
                return;
            }

            // User manager
            var users = Security.Users;

            // Loop through the versions
            foreach (var ver in versions)
            {
                var record = Control.Records.Add();
                // Column 0 holds the version status set by SetVersionStatus, and the id follows in
                // column 1.
                SetVersionStatus(record.AddItem(string.Empty), ver, false);

                record.AddItem(ver.Id);
                record.AddItem(Strings.Trim(ver.Name));
                record.AddItem(Strings.Trim(ver.Source));
                record.AddItem(Strings.Trim(ver.Resource));
                // The range uri sits in column 5. Tenor versions have this column and matrix
                // versions do not, so the two layouts differ from this point on.
                record.AddItem(Strings.Trim(ver.RangeUri));
                record.AddItem(Strings.Trim(ver.ModifiedReason));
                // The modified date is added with the short date-time format and a caption, so its
                // cell is formatted, not shown as plain text.
                record.AddItem(ver.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                // The user who made the change is shown by display name, not by the raw ModifiedBy
                // value.
                record.AddItem(Strings.Trim(users.GetDisplayName(ver.ModifiedBy)));
                record.AddItem(Strings.Trim(ver.Uri));
                record.AddItem(Strings.Trim(ver.StatusText));
                // The layout is 0 status, 1 id, 2 name, 3 source, 4 resource, 5 range uri, 6
                // reason, 7 date, 8 user, 9 uri and 10 status text, which UpdateMatrixTenorVersion
                // writes back by index.
                record.Tag = ver;

                // The row that was just filled is kept before the loop stops, and the partial list
                // is still populated.
                if (Aborted)
                {
                    break;
                }
            }

            // Show records
            Control.Populate();
            RaiseOnPopulate();
        }

        /// <summary>
        /// Shows a new tenor version in the browse window.
        /// </summary>
        /// <param name="version">The version object to display.</param>
        public void AddMatrixTenorVersion(MatrixTenorVersion version)
        {
            AddMatrixTenorVersion(version, false);
        }

        /// <summary>
        /// Shows a new tenor version in the browse window.
        /// </summary>
        /// <param name="version">The version object to display.</param>
        /// <param name="selected">Whether the record is to be selected or not.</param>
        public void AddMatrixTenorVersion(MatrixTenorVersion version, bool selected)
        {
            // Do we need to change view mode
            if (_ViewMode != IdeViewMode.MatrixTenorVersions)
            {
                ShowColumns(IdeViewMode.MatrixTenorVersions);
            }

            // Sanity check
            if (version == null)
            {
                return;
            }

            // Get the record
            var record = this.Control.Records.Add();

            // Fill in all columns        
            SetVersionStatus(record.AddItem(string.Empty), version, false);
            record.AddItem(version.Id);
            record.AddItem(Strings.Trim(version.Name));
            record.AddItem(Strings.Trim(version.Source));
            record.AddItem(Strings.Trim(version.Resource));
            record.AddItem(Strings.Trim(version.RangeUri));
            record.AddItem(Strings.Trim(version.ModifiedReason));
            record.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            record.AddItem(Strings.Trim(this.Security.Users.GetDisplayName(version.ModifiedBy)));
            record.AddItem(Strings.Trim(version.Uri));
            record.AddItem(Strings.Trim(version.StatusText));
            record.Tag = version;

            // Show records
            Control.Populate();

            if (selected)
            {
                // The selection is made after Control.Populate so that the record has a visible
                // row.
                SelectRow(record);
            }

            RaiseOnPopulate();
        }

        /// <summary>
        /// Updates the specified tenor version in the browse window. If window is not in the relevant view mode, nothing
        /// is done.
        /// </summary>
        /// <param name="version">The version object to update.</param>
        public void UpdateMatrixTenorVersion(MatrixTenorVersion version)
        {
            // Sanity checks
            if (_ViewMode != IdeViewMode.MatrixTenorVersions || version == null)
            {
                return;
            }

            // This updates the selected row. The version's id is written into column 1, so the row
            // takes the id of the argument.
            var record = GetSelRecord();
            if (!(record?.Tag is MatrixTenorVersion))
            {
                return;
            }
            // The status cell is refreshed through SetVersionStatus rather than by assigning a
            // value, which keeps it in step with AddMatrixTenorVersion.
            SetVersionStatus(record[0], version, false);
            record[1].Value = version.Id;
            record[2].Value = Strings.Trim(version.Name);
            record[3].Value = Strings.Trim(version.Source);
            record[4].Value = Strings.Trim(version.Resource);
            record[5].Value = Strings.Trim(version.RangeUri);
            record[6].Value = Strings.Trim(version.ModifiedReason);
            // SetValue reapplies the same format and caption that AddItem used for the date
            // column.
            record[7].SetValue(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            record[8].Value = Strings.Trim(this.Security.Users.GetDisplayName(version.ModifiedBy));
            record[9].Value = Strings.Trim(version.Uri);
            record[10].Value = version.StatusText;
            record.Tag = version;
            Populate();
        }

        /// <summary>
        /// Gets the ids of the currently selected versions or checked objcts.
        /// </summary>
        /// <param name="selected">Specifies whether to return checked, selected or both items.</param>
        public IEnumerable<int> GetSelMatrixTenorVersionIds(TriState selected = TriState.Default)
        {
            return GetSelMatrixTenorVersions(selected).GetIds();
        }

        /// <summary>
        /// Gets the uris of the currently selected versions or checked objcts.
        /// </summary>
        /// <param name="selected">Specifies whether to return checked, selected or both items.</param>
        public IEnumerable<string> GetSelMatrixTenorVersionUris(TriState selected = TriState.Default)
        {
            return GetSelMatrixTenorVersions(selected).GetUris();
        }

        /// <summary>
        /// Gets the currently selected matrix tenor versions.
        /// </summary>
        public IEnumerable<MatrixTenorVersion> GetSelMatrixTenorVersions(TriState selected = TriState.Default)
        {
            // The result is empty, not null, when the grid is not showing tenor versions.
            return _ViewMode.HasFlag(IdeViewMode.MatrixTenorVersions) ? GetSelItems<MatrixTenorVersion>(selected) : new MatrixTenorVersion[] { };
        }

        /// <summary>
        /// Select record matching the specified Id.
        /// </summary>
        /// <param name="id">Id of an item to select.</param>
        public void SelectMatrixTenorVersion(int id)
        {
            if (_ViewMode != IdeViewMode.MatrixTenorVersions)
            {
                return;
            }

            // Only non-group rows whose Tag is a MatrixTenorVersion with a matching Id are
            // candidates.
            SelectRow(p => !p.GroupRow && (p.Record.Tag is MatrixTenorVersion) && ((MatrixTenorVersion)p.Record.Tag).Id == id);
        }

        /// <summary>
        /// Select record matching the specified Uri.
        /// </summary>
        /// <param name="uri">Uri or name of an item to select.</param>
        public void SelectMatrixTenorVersion(string uri)
        {
            if (_ViewMode != IdeViewMode.MatrixTenorVersions)
            {
                return;
            }

            // The uri is matched without regard to case. A null uri matches only a version whose
            // Uri is also null.
            SelectRow(p => !p.GroupRow && (p.Record.Tag is MatrixTenorVersion) && string.Equals(((MatrixTenorVersion)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Select record matching the specified object.
        /// </summary>
        /// <param name="version">The item to select.</param>
        public void SelectMatrixTenorVersion(MatrixTenorVersion version)
        {
            if (version != null)
            {
                // Selection goes by id, so a different object with the same id selects the same
                // row.
                SelectMatrixTenorVersion(version.Id);
            }
        }

        /// <summary>
        /// Gets the currently selected matrix tenor version.
        /// </summary>
        public MatrixTenorVersion SelMatrixTenorVersion =>
            _ViewMode == IdeViewMode.MatrixTenorVersions ? GetSelRecord()?.Tag as MatrixTenorVersion : null;

        #endregion

        #region Matrix Versions

        /// <summary>
        /// Shows a list of matrix versions in the browse window.
        /// </summary>
        /// <param name="versions">Collection of matrix versions to display.</param>
        public void ShowMatrixVersions(MatrixVersions versions)
        {
            // The grid is cleared before adding, so the result holds only these versions.
            Clear();
            AddMatrixVersions(versions);
        }

        /// <summary>
        /// Shows a list of matrix versions in the browse window.
        /// </summary>
        /// <param name="matrixDate">Date object containing the matrix versions to dislay</param>
        public void ShowMatrixVersions(MatrixDate matrixDate)
        {
            // A null date leaves the grid as it is.
            if (matrixDate != null)
            {
                ShowMatrixVersions(matrixDate.Versions);
            }
        }

        /// <summary>
        /// Adds a list of matrix versions to the current list in the browse window.
        /// </summary>
        /// <param name="versions">Collection of matrix versions to add.</param>
        public void AddMatrixVersions(MatrixVersions versions)
        {
            // Do we need to change view mode
            if (_ViewMode != IdeViewMode.MatrixVersions)
            {
                // The mode is compared exactly, so the matrix version columns are built whenever
                // any other mode is active.
                ShowColumns(IdeViewMode.MatrixVersions);
            }

            // Sanity
            if (versions == null)
            {
                return;
            }

            // User manager
            var users = Security.Users;

            // Loop through the versions
            foreach (var ver in versions)
            {
                var record = Control.Records.Add();
                // Matrix versions have no range uri column: 0 status, 1 id, 2 name, 3 source, 4
                // resource, 5 reason, 6 date, 7 user, 8 uri and 9 status text.
                SetVersionStatus(record.AddItem(string.Empty), ver, false);

                record.AddItem(ver.Id);
                record.AddItem(Strings.Trim(ver.Name));
                record.AddItem(Strings.Trim(ver.Source));
                record.AddItem(Strings.Trim(ver.Resource));
                record.AddItem(Strings.Trim(ver.ModifiedReason));
                record.AddItem(ver.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                record.AddItem(Strings.Trim(users.GetDisplayName(ver.ModifiedBy)));
                record.AddItem(Strings.Trim(ver.Uri));
                record.AddItem(Strings.Trim(ver.StatusText));
                record.Tag = ver;

                // Rows added before the abort stay in the grid and are populated below.
                if (Aborted)
                {
                    break;
                }
            }

            // Show records
            Control.Populate();
            RaiseOnPopulate();
        }

        /// <summary>
        /// Shows a new matrix version in the browse window.
        /// </summary>
        /// <param name="version">The version object to display.</param>
        public void AddMatrixVersion(MatrixVersion version)
        {
            AddMatrixVersion(version, false);
        }

        /// <summary>
        /// Shows a new matrix version in the browse window.
        /// </summary>
        /// <param name="version">The version object to display.</param>
        /// <param name="selected">Whether the record is to be selected or not.</param>
        public void AddMatrixVersion(MatrixVersion version, bool selected)
        {
            // Do we need to change view mode
            if (_ViewMode != IdeViewMode.MatrixVersions)
            {
                ShowColumns(IdeViewMode.MatrixVersions);
            }

            // Sanity check
            if (version == null)
            {
                return;
            }

            // Get the record
            var record = Control.Records.Add();

            // Fill in all columns        
            SetVersionStatus(record.AddItem(string.Empty), version, false);
            // This must keep the same column order as AddMatrixVersions, or rows added singly will
            // not line up with rows added in bulk.
            record.AddItem(version.Id);
            record.AddItem(Strings.Trim(version.Name));
            record.AddItem(Strings.Trim(version.Source));
            record.AddItem(Strings.Trim(version.Resource));
            record.AddItem(Strings.Trim(version.ModifiedReason));
            record.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            record.AddItem(Strings.Trim(this.Security.Users.GetDisplayName(version.ModifiedBy)));
            record.AddItem(Strings.Trim(version.Uri));
            record.AddItem(Strings.Trim(version.StatusText));
            record.Tag = version;

            // Show records
            Control.Populate();

            if (selected)
            {
                // The record is selected only after populating, when its row exists.
                SelectRow(record);
            }

            // The populate event is raised after any selection, so listeners see the new row
            // already selected.
            RaiseOnPopulate();
        }

        #endregion
    }
}
