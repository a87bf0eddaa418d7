/*
 * Fills and edits a report-style grid with curve versions, tenors and curve dates, and finds or
 * selects rows that hold those objects. Each row's Tag keeps the source object, and cells sit at
 * fixed positions, so the Add and Update methods for one type must write their fields in the same
 * column order. The _ViewMode field gates these methods: Add methods first switch the columns to
 * their own mode, while Update, Select and the selection getters do nothing, or return null or an
 * empty array, when the browser shows another mode. Show methods clear the grid and then delegate
 * to the matching Add method, which populates the control and raises the populate event at the
 * end.
 */
namespace ObteTo.Gdm.Extensibility
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Controls;
    using ObteTo.Gdm.Settings;
    using XtremeReportControl;

    public partial class IdeBrowserExt : IdeBrowser
    {
        #region UpdateCurveVersion

        /// <summary>
        /// Rewrites whichever row is currently selected rather than searching for the row whose Id
        /// matches version, so callers must select the target row first; cells 0 to 10 follow the
        /// curve-version column order, with cell 0 set through SetVersionStatus.
        /// </summary>
        public void UpdateCurveVersion(CurveVersion version)
        {
            if (_ViewMode != IdeViewMode.CurveVersions)
                return;

            if (version == null)
                return;

            // With no row selected, nothing is rewritten.
            var rec = GetSelRecord();
            if (!(rec?.Tag is CurveVersion))
                return;

            SetVersionStatus(rec[0], version, false);
            rec[1].Value = version.Id;
            rec[2].Value = Strings.Trim(version.Name);
            rec[3].Value = Strings.Trim(version.Source);
            rec[4].Value = Strings.Trim(version.Resource);
            rec[5].Value = Strings.Trim(version.RangeUri);
            rec[6].Value = Strings.Trim(version.ModifiedReason);
            rec[7].SetValue(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            // The cell shows the display name looked up from the ModifiedBy value, not the raw
            // value itself.
            rec[8].Value = Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy));
            rec[9].Value = Strings.Trim(version.Uri);
            rec[10].Value = version.StatusText;
            rec.Tag = version; //force refresh of RecordItem

            Populate();
        }

        /// <summary>
        /// Projects the same filtered list as GetSelCurveVersions onto ids, passing the TriState
        /// argument through unchanged.
        /// </summary>
        public IEnumerable<int> GetSelCurveVersionIds(TriState selected = TriState.Default)
        {
            return GetSelCurveVersions(selected).GetIds();
        }

        public IEnumerable<string> GetSelCurveVersionUris(TriState selected = TriState.Default)
        {
            return GetSelCurveVersions(selected).GetUris();
        }

        /// <summary>
        /// Unlike SelCurveVersion, this accepts both the curve-version and model-version views, so
        /// it still returns CurveVersion rows in model-version mode; any other mode yields an empty
        /// array rather than null.
        /// </summary>
        public IEnumerable<CurveVersion> GetSelCurveVersions(TriState selected = TriState.Default)
        {
            if (_ViewMode != IdeViewMode.CurveVersions && _ViewMode != IdeViewMode.ModelVersions)
                return new CurveVersion[0];

            return GetSelItems<CurveVersion>(selected);
        }

        public void SelectCurveVersion(int id)
        {
            if (_ViewMode != IdeViewMode.CurveVersions)
                return;

            // The predicate skips group rows and rows tagged with other types before comparing
            // ids, so only CurveVersion data rows can match.
            SelectRow(p => !p.GroupRow && p.Record.Tag is CurveVersion && ((CurveVersion)p.Record.Tag).Id == id);
        }

        public void SelectCurveVersion(string uri)
        {
            if (_ViewMode != IdeViewMode.CurveVersions)
                return;

            // Uris are compared ordinally ignoring case, so uris that differ only in letter case
            // still match.
            SelectRow(p => !p.GroupRow && p.Record.Tag is CurveVersion && string.Compare(((CurveVersion)p.Record.Tag).Uri, uri, System.StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void SelectCurveVersion(CurveVersion version)
        {
            if (version == null)
                return;

            // Selection by object goes through the Id, so a different instance with the same Id
            // selects the same row.
            SelectCurveVersion(version.Id);
        }

        public CurveVersion SelCurveVersion
        {
            get
            {
                if (_ViewMode != IdeViewMode.CurveVersions)
                    return null;

                // Returns null when no row is selected or when the selected row's Tag is not a
                // CurveVersion.
                return GetSelRecord()?.Tag as CurveVersion;
            }
        }

        #endregion

        #region ShowTenors, AddTenors, AddTenor

        /// <summary>
        /// Clear runs before AddTenors so the grid holds only these tenors; calling AddTenors alone
        /// appends to the existing rows.
        /// </summary>
        public void ShowTenors(Tenors tenors)
        {
            Clear();
            AddTenors(tenors);
        }

        public void ShowTenors(Curve curve)
        {
            // A null curve leaves the grid untouched, without even clearing it.
            if (curve != null)
                ShowTenors(curve.Tenors);
        }

        public void AddTenors(Tenors tenors)
        {
            // Columns are switched before the null check, so even a null list leaves the grid in
            // tenor layout.
            if (_ViewMode != IdeViewMode.Tenors)
                ShowColumns(IdeViewMode.Tenors);

            if (tenors == null)
                return;

            // The data-type and unit lookups are read once before the loop instead of once per
            // tenor.
            var dataTypes = Types.DataTypes;
            var units = Types.Units;

            foreach (var tenor in tenors)
            {
                var rec = Control.Records.Add();
                // Cells are added in a fixed order of icon, Id, Name, data type, Provider,
                // Currency, unit, Uri and DefaultVersion, and UpdateTenor relies on this order by
                // index.
                rec.AddItem(string.Empty).Icon = 1242;
                rec.AddItem(tenor.Id);
                rec.AddItem(Strings.Trim(tenor.Name));
                // An empty string is passed as the fallback display name for the data type.
                rec.AddItem(Strings.Trim(dataTypes.GetDisplayName(tenor.DataTypeId, string.Empty)));
                rec.AddItem(Strings.Trim(tenor.Provider));
                rec.AddItem(Strings.Trim(tenor.Currency));
                rec.AddItem(units.GetDisplayName(tenor.Unit));
                rec.AddItem(Strings.Trim(tenor.Uri));
                rec.AddItem(Strings.Trim(tenor.DefaultVersion));
                rec.Tag = tenor;

                // Aborted is checked after the record is added, so the current row is kept and the
                // loop stops before the next tenor; the partial list is still populated and the
                // event is still raised.
                if (Aborted)
                    break;
            }

            Control.Populate();
            RaiseOnPopulate();
        }

        public void AddTenor(Tenor tenor)
        {
            AddTenor(tenor, false);
        }

        /// <summary>
        /// Builds one row with the same cell layout as AddTenors and, unlike that method, can
        /// select the new row.
        /// </summary>
        public void AddTenor(Tenor tenor, bool selected)
        {
            if (_ViewMode != IdeViewMode.Tenors)
                ShowColumns(IdeViewMode.Tenors);

            if (tenor == null)
                return;

            var rec = Control.Records.Add();
            rec.AddItem(string.Empty).Icon = 1242;
            rec.AddItem(tenor.Id);
            rec.AddItem(Strings.Trim(tenor.Name));
            rec.AddItem(Strings.Trim(Types.DataTypes.GetDisplayName(tenor.DataTypeId, string.Empty)));
            rec.AddItem(Strings.Trim(tenor.Provider));
            rec.AddItem(Strings.Trim(tenor.Currency));
            rec.AddItem(Types.Units.GetDisplayName(tenor.Unit));
            rec.AddItem(Strings.Trim(tenor.Uri));
            rec.AddItem(Strings.Trim(tenor.DefaultVersion));
            rec.Tag = tenor;

            Control.Populate();

            // Selection happens after Control.Populate and before RaiseOnPopulate, so handlers of
            // the populate event find the new row already selected.
            if (selected)
                SelectRow(rec);

            RaiseOnPopulate();
        }

        #endregion

        #region UpdateTenor

        /// <summary>
        /// Like UpdateCurveVersion, this overwrites the selected row and not the row whose Id
        /// matches tenor; cell indexes 0 to 8 must stay aligned with the order AddTenor uses.
        /// </summary>
        public void UpdateTenor(Tenor tenor)
        {
            if (_ViewMode != IdeViewMode.Tenors)
                return;

            if (tenor == null)
                return;

            var rec = GetSelRecord();
            if (!(rec?.Tag is Tenor))
                return;

            rec[0].Icon = 1242;
            rec[1].Value = tenor.Id;
            rec[2].Value = Strings.Trim(tenor.Name);
            rec[3].Value = Strings.Trim(Types.DataTypes.GetDisplayName(tenor.DataTypeId, string.Empty));
            rec[4].Value = Strings.Trim(tenor.Provider);
            rec[5].Value = Strings.Trim(tenor.Currency);
            rec[6].Value = Types.Units.GetDisplayName(tenor.Unit);
            rec[7].Value = Strings.Trim(tenor.Uri);
            rec[8].Value = Strings.Trim(tenor.DefaultVersion);
            rec.Tag = tenor; //force refresh of RecordItem

            Populate();
        }

        #endregion

        #region SelectTenor, SelTenor, GetSelTenor(Ids), GetSelTenors

        public void SelectTenor(int id)
        {
            if (_ViewMode != IdeViewMode.Tenors)
                return;

            SelectRow(p => !p.GroupRow && p.Record.Tag is Tenor && ((Tenor)p.Record.Tag).Id == id);
        }

        public void SelectTenor(string uri)
        {
            if (_ViewMode != IdeViewMode.Tenors)
                return;

            SelectRow(p => !p.GroupRow && p.Record.Tag is Tenor && string.Compare(((Tenor)p.Record.Tag).Uri, uri, System.StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void SelectTenor(Tenor tenor)
        {
            if (tenor == null)
                return;

            SelectTenor(tenor.Id);
        }

        public Tenor SelTenor
        {
            get
            {
                if (_ViewMode != IdeViewMode.Tenors)
                    return null;

                return GetSelRecord()?.Tag as Tenor;
            }
        }

        public IEnumerable<int> GetSelTenorIds(TriState selected = TriState.Default)
        {
            return GetSelTenors(selected).GetIds();
        }

        public IEnumerable<string> GetSelTenorUris(TriState selected = TriState.Default)
        {
            return GetSelTenors(selected).GetUris();
        }

        /// <summary>
        /// Returns an empty array outside tenor mode, so callers can enumerate the result without a
        /// null check.
        /// </summary>
        public IEnumerable<Tenor> GetSelTenors(TriState selected = TriState.Default)
        {
            if (_ViewMode != IdeViewMode.Tenors)
                return new Tenor[0];

            return GetSelItems<Tenor>(selected);
        }

        #endregion

        #region ShowCurveDates, AddCurveDates, AddCurveDate

        public void ShowCurveDates(CurveDates curveDates)
        {
            Clear();
            AddCurveDates(curveDates);
        }

        public void ShowCurveDates(Curve curve)
        {
            if (curve != null)
                ShowCurveDates(curve.CurveDates);
        }

        /// <summary>
        /// Limits the shown curve dates to one year and, optionally, one month; AddCurveDates
        /// decides how out-of-range values fall back.
        /// </summary>
        public void ShowCurveDates(CurveDates curveDates, int month, int year)
        {
            Clear();
            AddCurveDates(curveDates, month, year);
        }

        public void ShowCurveDates(Curve curve, int month, int year)
        {
            if (curve != null)
                ShowCurveDates(curve.CurveDates, month, year);
        }

        public void AddCurveDates(CurveDates curveDates)
        {
            if (_ViewMode != IdeViewMode.CurveDates)
                ShowColumns(IdeViewMode.CurveDates);

            if (curveDates == null)
                return;

            foreach (var curveDate in curveDates)
            {
                var rec = Control.Records.Add();
                // Locked curve dates get icon 1274 and unlocked ones get 1239; UpdateCurveDate
                // applies the same pair, so the icon follows the lock state after edits.
                rec.AddItem(string.Empty).Icon = curveDate.IsLocked ? 1274 : 1239;
                rec.AddItem(curveDate.Id);
                rec.AddItem(curveDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
                rec.AddItem(Strings.Trim(curveDate.Uri));
                rec.AddItem(Strings.Trim(curveDate.DefaultVersion));
                rec.Tag = curveDate;

                if (Aborted)
                    break;
            }

            Control.Populate();
            RaiseOnPopulate();
        }

        public void AddCurveDates(CurveDates curveDates, int month, int year)
        {
            if (_ViewMode != IdeViewMode.CurveDates)
                ShowColumns(IdeViewMode.CurveDates);

            // The filtered path runs only for a non-null list and a year within DateTime's
            // supported years; otherwise control falls through to the unfiltered AddCurveDates at
            // the end, which shows every date, or nothing for a null list.
            if (curveDates != null && year.IsBetween(DateTime.MinValue.Year, DateTime.MaxValue.Year))
            {
                foreach (var curveDate in curveDates)
                {
                    // A month outside 1 to 12 turns off month filtering: with year 2020 and month
                    // 0 every 2020 date is added, while month 3 adds only the March 2020 dates.
                    if (curveDate.OnDate.Year.Equals(year) && (!month.IsBetween(1, 12) || curveDate.OnDate.Month.Equals(month)))
                    {
                        var rec = Control.Records.Add();
                        rec.AddItem(string.Empty).Icon = curveDate.IsLocked ? 1274 : 1239;
                        rec.AddItem(curveDate.Id);
                        rec.AddItem(curveDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
                        rec.AddItem(Strings.Trim(curveDate.Uri));
                        rec.AddItem(Strings.Trim(curveDate.DefaultVersion));
                        rec.Tag = curveDate;
                    }

                    // Aborted is checked for every date, including dates skipped by the filter, so
                    // an abort stops the scan even when no row is being added.
                    if (Aborted)
                        break;
                }

                Control.Populate();
                RaiseOnPopulate();
                // Returning here keeps the fallback call below from adding every date a second
                // time.
                return;
            }

            AddCurveDates(curveDates);
        }

        public void AddCurveDate(CurveDate curveDate)
        {
            AddCurveDate(curveDate, false);
        }

        public void AddCurveDate(CurveDate curveDate, bool selected)
        {
            if (_ViewMode != IdeViewMode.CurveDates)
                ShowColumns(IdeViewMode.CurveDates);

            if (curveDate == null)
                return;

            var rec = Control.Records.Add();
            rec.AddItem(string.Empty).Icon = curveDate.IsLocked ? 1274 : 1239;
            rec.AddItem(curveDate.Id);
            rec.AddItem(curveDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
            rec.AddItem(Strings.Trim(curveDate.Uri));
            rec.AddItem(Strings.Trim(curveDate.DefaultVersion));
            rec.Tag = curveDate;

            Control.Populate();

            if (selected)
                SelectRow(rec);

            RaiseOnPopulate();
        }

        #endregion

        #region UpdateCurveDate

        /// <summary>
        /// Rewrites the selected row's five cells in the order AddCurveDate uses, and resets the
        /// icon from IsLocked so that a change in lock state shows up.
        /// </summary>
        public void UpdateCurveDate(CurveDate curveDate)
        {
            if (_ViewMode != IdeViewMode.CurveDates)
                return;

            if (curveDate == null)
                return;

            // With no row selected, nothing is rewritten.
            var rec = GetSelRecord();
            if (!(rec?.Tag is CurveDate))
                return;

            rec[0].Icon = curveDate.IsLocked ? 1274 : 1239;
            rec[1].Value = curveDate.Id;
            rec[2].SetValue(curveDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
            rec[3].Value = Strings.Trim(curveDate.Uri);
            rec[4].Value = Strings.Trim(curveDate.DefaultVersion);
            rec.Tag = curveDate; //force refresh of RecordItem

            Populate();
        }

        #endregion

        #region SelectCurveDate, SelCurveDate, GetSelCurveDate(Ids), GetSelCurveDates

        public void SelectCurveDate(int id)
        {
            if (_ViewMode != IdeViewMode.CurveDates)
                return;

            SelectRow(p => !p.GroupRow && p.Record.Tag is CurveDate && ((CurveDate)p.Record.Tag).Id == id);
        }

        public void SelectCurveDate(string uri)
        {
            if (_ViewMode != IdeViewMode.CurveDates)
                return;

            SelectRow(p => !p.GroupRow && p.Record.Tag is CurveDate && string.Compare(((CurveDate)p.Record.Tag).Uri, uri, System.StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void SelectCurveDate(CurveDate curveDate)
        {
            if (curveDate == null)
                return;

            SelectCurveDate(curveDate.Id);
        }

        public CurveDate SelCurveDate
        {
            get
            {
                // Uses HasFlag instead of equality, so any view mode value whose bits include
                // CurveDates passes this check, whereas GetSelCurveDates and the select methods
                // require the exact mode.
                if (!_ViewMode.HasFlag(IdeViewMode.CurveDates))
                    return null;

                return GetSelRecord()?.Tag as CurveDate;
            }
        }

        public IEnumerable<int> GetSelCurveDateIds(TriState selected = TriState.Default)
        {
            return GetSelCurveDates(selected).GetIds();
        }

        public IEnumerable<string> GetSelCurveDateUris(TriState selected = TriState.Default)
        {
            return GetSelCurveDates(selected).GetUris();
        }

        public IEnumerable<CurveDate> GetSelCurveDates(TriState selected = TriState.Default)
        {
            if (_ViewMode != IdeViewMode.CurveDates)
                return new CurveDate[0];

            return GetSelItems<CurveDate>(selected);
        }

        #endregion

        #region ShowCurves

        /// <summary>
        /// Clears the grid and delegates to AddCurves, in the same way ShowTenors and
        /// ShowCurveDates work.
        /// </summary>
        public void ShowCurves(Curves curves)
        {
            Clear();
            AddCurves(curves);
        }

        public void ShowCurves(Model model)
        {
            // A null model leaves the grid as it was.
            if (model != null)
                ShowCurves(model.Curves);
        }

        #endregion
    }
}
