/*
 * Fills a report grid with rows for options, tenor versions and curve versions, and reads back
 * which of those rows are selected. Show methods clear the grid and hand the collection to the
 * matching Add method. Add switches the column layout when the current view mode does not fit,
 * appends one record per item with the source object kept in record.Tag, then populates the
 * control and raises the populate event. Options and tenor versions also have Update, which
 * rewrites the cells of the selected record, and lookups that find rows by the Tag's id or uri.
 * Every query and update checks _ViewMode first, so the right columns must be shown before results
 * are expected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
    public partial class IdeBrowserExt : IdeBrowser, IAppExt
    {
        #region Options

        public IEnumerable<OptionDate> GetSelOptionDates(TriState selected = TriState.Default)
        {
            // This is an exact equality test, unlike the HasFlag test used for options, so any
            // other mode returns an empty array rather than null.
            return _ViewMode == IdeViewMode.OptionDates ? GetSelItems<OptionDate>(selected) : new OptionDate[0];
        }

        public void ShowOptions(Options options)
        {
            Clear();
            AddOptions(options);
        }

        public void ShowOptions(Model model)
        {
            if (model != null) ShowOptions(model.Options);
        }

        public void AddOptions(Options options)
        {
            // Columns switch before the null check, so a null collection still leaves an empty
            // grid in the options layout.
            if (!_ViewMode.HasFlag(IdeViewMode.Options)) ShowColumns(IdeViewMode.Options);
            if (options == null) return;
            // These lookups are fetched once, before the loop, instead of once per record.
            TemplateProperties temprops = GetContextTemplateProperties();
            DataTypes datatypes = Types.DataTypes;
            Units units = Types.Units;
            foreach (Option option in options)
            {
                var record = Control.Records.Add();
                // The first cell holds only an icon. The cell order from here on fixes the indexes
                // UpdateOption writes: 2 name, 3 template display name, 4 data type, 5 provider, 6
                // currency, 7 unit, 8 uri.
                record.AddItem(string.Empty).Icon = 1280;
                record.AddItem(option.Id);
                record.AddItem(Strings.Trim(option.Name));
                record.AddItem(Strings.Trim(temprops.GetDisplayName(option.Name, option.DataTypeId, false)));
                record.AddItem(Strings.Trim(datatypes.GetDisplayName(option.DataTypeId, "")));
                record.AddItem(Strings.Trim(option.Provider));
                record.AddItem(Strings.Trim(option.Currency));
                record.AddItem(units.GetDisplayName(option.Unit));
                record.AddItem(Strings.Trim(option.Uri));
                // Keeping the option in Tag is what lets SelOption and GetSelItems hand the object
                // back later.
                record.Tag = option;
                // The abort test runs after the record is added, so the current item is kept. The
                // partial list is still populated below.
                if (Aborted) break;
            }

            // The control is populated once, after the whole loop, instead of once for each
            // record.
            Control.Populate();
            RaiseOnPopulate();
        }

        public void AddOption(Option option)
        {
            AddOption(option, false);
        }

        public void AddOption(Option option, bool selected)
        {
            if (!_ViewMode.HasFlag(IdeViewMode.Options)) ShowColumns(IdeViewMode.Options);
            if (option == null) return;
            var record = Control.Records.Add();
            record.AddItem(string.Empty).Icon = 1280;
            record.AddItem(option.Id);
            record.AddItem(Strings.Trim(option.Name));
            record.AddItem(Strings.Trim(GetContextTemplateProperties().GetDisplayName(option.Name, option.DataTypeId, false)));
            record.AddItem(Strings.Trim(Types.DataTypes.GetDisplayName(option.DataTypeId, "")));
            record.AddItem(Strings.Trim(option.Provider));
            record.AddItem(Strings.Trim(option.Currency));
            record.AddItem(Types.Units.GetDisplayName(option.Unit));
            record.AddItem(Strings.Trim(option.Uri));
            record.Tag = option;
            // Population comes before SelectRow, so the new record has been built into the grid
            // when it is selected.
            Control.Populate();
            if (selected) SelectRow(record);
            RaiseOnPopulate();
        }

        public void UpdateOption(Option option)
        {
            // Only the selected record is changed. The argument is not matched to that row by id,
            // so the caller must select the right row first.
            if (!_ViewMode.HasFlag(IdeViewMode.Options) || option == null) return;
            ReportRecord record = GetSelRecord();
            // Nothing happens if no row is selected or the selected row does not hold an Option.
            if (!(record?.Tag is Option)) return;
            // Index 0 (icon) and 1 (id) are left as they were. Only cells 2 to 8 take the new
            // values.
            record[2].Value = Strings.Trim(option.Name);
            record[3].Value = Strings.Trim(GetContextTemplateProperties().GetDisplayName(option.Name, option.DataTypeId, false));
            record[4].Value = Strings.Trim(Types.DataTypes.GetDisplayName(option.DataTypeId, ""));
            record[5].Value = Strings.Trim(option.Provider);
            record[6].Value = Strings.Trim(option.Currency);
            record[7].Value = Types.Units.GetDisplayName(option.Unit);
            record[8].Value = Strings.Trim(option.Uri);
            record.Tag = option;
            Populate();
        }

        public void SelectOption(int id)
        {
            // This matches rows whose Tag is an OptionInfo, and only in the Profiles or ModelData
            // mode. In every other mode, including Options, the call does nothing.
            if (_ViewMode != IdeViewMode.Profiles && _ViewMode != IdeViewMode.ModelData) return;
            SelectRow(p => !p.GroupRow && p.Record.Tag is OptionInfo && ((OptionInfo)p.Record.Tag).Id == id);
        }

        public void SelectOption(string uri)
        {
            if (_ViewMode != IdeViewMode.Profiles && _ViewMode != IdeViewMode.ModelData) return;
            // The comparison ignores case. Two nulls compare equal, so a null uri selects a row
            // whose Uri is null.
            SelectRow(p => !p.GroupRow && p.Record.Tag is OptionInfo && string.Compare(((OptionInfo)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void SelectOption(Option option)
        {
            // Both object overloads go through the id overload, so an Option's id is compared
            // against OptionInfo tags.
            if (option != null) SelectOption(option.Id);
        }

        public void SelectOption(OptionInfo option)
        {
            if (option != null) SelectOption(option.Id);
        }

        public Option SelOption
        {
            // This is null when the mode lacks the Options flag, when nothing is selected, or when
            // the selected Tag is not an Option.
            get { return _ViewMode.HasFlag(IdeViewMode.Options) ? GetSelRecord()?.Tag as Option : null; }
        }

        public IEnumerable<int> GetSelOptionIds(TriState selected = TriState.Default)
        {
            // Ids and uris are taken from GetSelOptions, so outside the options layout they are
            // empty.
            return GetSelOptions(selected).GetIds();
        }

        public IEnumerable<string> GetSelOptionUris(TriState selected = TriState.Default)
        {
            return GetSelOptions(selected).GetUris();
        }

        public IEnumerable<Option> GetSelOptions(TriState selected = TriState.Default)
        {
            // Outside the options layout this returns an empty array, never null, so callers can
            // enumerate without a check.
            return _ViewMode.HasFlag(IdeViewMode.Options) ? GetSelItems<Option>(selected) : new Option[0];
        }

        #endregion

        #region Tenor Versions

#pragma warning disable 612
        public void ShowTenorVersions(TenorVersions versions)
        {
            Clear();
            AddTenorVersions(versions);
        }

        public void ShowTenorVersions(Tenor tenor)
        {
            if (tenor != null) ShowTenorVersions(tenor.Versions);
        }

        public void AddTenorVersions(TenorVersions versions)
        {
            // Unlike options, this needs the mode to equal TenorVersions exactly before it keeps
            // the current columns.
            if (_ViewMode != IdeViewMode.TenorVersions) ShowColumns(IdeViewMode.TenorVersions);
            if (versions == null) return;
            Users users = Security.Users;
            foreach (TenorVersion version in versions)
            {
                var record = Control.Records.Add();
                // Cell 0 gets its state from SetVersionStatus. The layout is 0 status, 1 id, 2
                // name, 3 source, 4 resource, 5 range uri, 6 reason, 7 modified date, 8 modified
                // by, 9 uri, 10 status text. UpdateTenorVersion writes these same indexes.
                SetVersionStatus(record.AddItem(string.Empty), version, false);
                record.AddItem(version.Id);
                record.AddItem(Strings.Trim(version.Name));
                record.AddItem(Strings.Trim(version.Source));
                record.AddItem(Strings.Trim(version.Resource));
                record.AddItem(Strings.Trim(version.RangeUri));
                record.AddItem(Strings.Trim(version.ModifiedReason));
                // The date cell gets the global short date-time format and the caption "Modified
                // Date".
                record.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                // The user lookup fetched before the loop turns the ModifiedBy value into a
                // display name for each row.
                record.AddItem(Strings.Trim(users.GetDisplayName(version.ModifiedBy)));
                record.AddItem(Strings.Trim(version.Uri));
                record.AddItem(Strings.Trim(version.StatusText));
                record.Tag = version;
                // As with options, an abort keeps the rows added so far and still populates them.
                if (Aborted) break;
            }

            Control.Populate();
            RaiseOnPopulate();
        }

        public void AddTenorVersion(TenorVersion version)
        {
            AddTenorVersion(version, false);
        }

        public void AddTenorVersion(TenorVersion version, bool selected)
        {
            if (_ViewMode != IdeViewMode.TenorVersions) ShowColumns(IdeViewMode.TenorVersions);
            if (version == null) return;
            var record = Control.Records.Add();
            // This builds the same cells as AddTenorVersions, so a row added singly matches a
            // bulk-loaded one.
            SetVersionStatus(record.AddItem(string.Empty), version, false);
            record.AddItem(version.Id);
            record.AddItem(Strings.Trim(version.Name));
            record.AddItem(Strings.Trim(version.Source));
            record.AddItem(Strings.Trim(version.Resource));
            record.AddItem(Strings.Trim(version.RangeUri));
            record.AddItem(Strings.Trim(version.ModifiedReason));
            record.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            record.AddItem(Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy)));
            record.AddItem(Strings.Trim(version.Uri));
            record.AddItem(Strings.Trim(version.StatusText));
            record.Tag = version;
            Control.Populate();
            // With selected true, the new row is selected after population.
            if (selected) SelectRow(record);
            RaiseOnPopulate();
        }

        public void UpdateTenorVersion(TenorVersion version)
        {
            if (_ViewMode != IdeViewMode.TenorVersions || version == null) return;
            ReportRecord record = GetSelRecord();
            // Only a selected row holding a TenorVersion is changed. Otherwise the call returns
            // quietly.
            if (!(record?.Tag is TenorVersion)) return;
            // Unlike UpdateOption, this also refreshes the status cell and the id cell.
            SetVersionStatus(record[0], version, false);
            record[1].Value = version.Id;
            record[2].Value = Strings.Trim(version.Name);
            record[3].Value = Strings.Trim(version.Source);
            record[4].Value = Strings.Trim(version.Resource);
            record[5].Value = Strings.Trim(version.RangeUri);
            record[6].Value = Strings.Trim(version.ModifiedReason);
            // SetValue takes the same format and caption as AddItem, so the updated date looks the
            // same as a newly added one.
            record[7].SetValue(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            record[8].Value = Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy));
            record[9].Value = Strings.Trim(version.Uri);
            record[10].Value = version.StatusText;
            record.Tag = version;
            Populate();
        }

        public IEnumerable<int> GetSelTenorVersionIds(TriState selected = TriState.Default)
        {
            return GetSelTenorVersions(selected).GetIds();
        }

        public IEnumerable<string> GetSelTenorVersionUris(TriState selected = TriState.Default)
        {
            return GetSelTenorVersions(selected).GetUris();
        }

        public IEnumerable<TenorVersion> GetSelTenorVersions(TriState selected = TriState.Default)
        {
            // An exact mode match is needed. Otherwise the result is an empty array, which also
            // empties the id and uri lists above.
            return _ViewMode == IdeViewMode.TenorVersions ? GetSelItems<TenorVersion>(selected) : new TenorVersion[0]; 
        }

        public void SelectTenorVersion(int id)
        {
            if (_ViewMode != IdeViewMode.TenorVersions) return;
            // Group rows are skipped, and only rows tagged with a TenorVersion can match.
            SelectRow(p => !p.GroupRow && p.Record.Tag is TenorVersion && ((TenorVersion)p.Record.Tag).Id == id);
        }

        public void SelectTenorVersion(string uri)
        {
            if (_ViewMode != IdeViewMode.TenorVersions) return;
            // The uri comparison ignores case, as in the option lookup by uri.
            SelectRow(p => !p.GroupRow && p.Record.Tag is TenorVersion && string.Compare(((TenorVersion)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void SelectTenorVersion(TenorVersion version)
        {
            // A null version is ignored. Otherwise the match is made on its id alone.
            if (version != null) SelectTenorVersion(version.Id);
        }

        public TenorVersion SelTenorVersion
        {
            // This is null outside the tenor version layout or when the selected row holds
            // something else.
            get { return _ViewMode == IdeViewMode.TenorVersions ? GetSelRecord()?.Tag as TenorVersion : null; }
        }
#pragma warning restore 612

        #endregion

        #region Curve Versions

#pragma warning disable 612
        public void ShowCurveVersions(CurveVersions versions)
        {
            Clear();
            AddCurveVersions(versions);
        }

        public void ShowCurveVersions(CurveDate curveDate)
        {
            // A null curve date leaves the grid as it was. It is not cleared.
            if (curveDate != null) ShowCurveVersions(curveDate.Versions);
        }


        public void AddCurveVersions(CurveVersions versions)
        {
            // Curve versions use their own view mode but the same eleven-cell layout as tenor
            // versions.
            if (_ViewMode != IdeViewMode.CurveVersions) ShowColumns(IdeViewMode.CurveVersions);
            if (versions == null) return;
            Users users = Security.Users;
            foreach (CurveVersion version in versions)
            {
                var record = Control.Records.Add();
                SetVersionStatus(record.AddItem(string.Empty), version, false);
                record.AddItem(version.Id);
                record.AddItem(Strings.Trim(version.Name));
                record.AddItem(Strings.Trim(version.Source));
                record.AddItem(Strings.Trim(version.Resource));
                record.AddItem(Strings.Trim(version.RangeUri));
                record.AddItem(Strings.Trim(version.ModifiedReason));
                record.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                record.AddItem(Strings.Trim(users.GetDisplayName(version.ModifiedBy)));
                record.AddItem(Strings.Trim(version.Uri));
                record.AddItem(Strings.Trim(version.StatusText));                
                record.Tag = version;
                // An abort keeps the rows already added, and they are still populated below.
                if (Aborted) break;
            }
            Control.Populate();
            RaiseOnPopulate();
        }

        public void AddCurveVersion(CurveVersion version)
        {
            AddCurveVersion(version, false);
        }

        /// <summary>
        /// This matches AddCurveVersions for a single row. It adds nothing for null after switching
        /// columns, and it selects the row after population when asked.
        /// </summary>
        public void AddCurveVersion(CurveVersion version, bool selected)
        {
            if (_ViewMode != IdeViewMode.CurveVersions) ShowColumns(IdeViewMode.CurveVersions);
            if (version == null) return;
            var record = Control.Records.Add();
            SetVersionStatus(record.AddItem(string.Empty), version, false);
            record.AddItem(version.Id);
            record.AddItem(Strings.Trim(version.Name));
            record.AddItem(Strings.Trim(version.Source));
            record.AddItem(Strings.Trim(version.Resource));
            record.AddItem(Strings.Trim(version.RangeUri));
            record.AddItem(Strings.Trim(version.ModifiedReason));
            record.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            record.AddItem(Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy)));
            record.AddItem(Strings.Trim(version.Uri));
            record.AddItem(Strings.Trim(version.StatusText));
            record.Tag = version;
            Control.Populate();
            if (selected) SelectRow(record);
            RaiseOnPopulate();
        }
        #endregion
    }
}
