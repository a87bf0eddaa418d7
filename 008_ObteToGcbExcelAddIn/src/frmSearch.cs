/*
 * Runs a multi-page wizard that searches curves and lets the user check curves, ondates, versions,
 * output columns and combining options. After OK the caller reads the result through Uris,
 * Options, SelColumns, MultipleUris and CurveType. Every Next, Previous, paging move and OK first
 * calls SaveCurrentPage, which copies the visible page's check icons and inputs into shared state:
 * _Uris, _Versions, _Columns, OptionProperties and _MultipleUris. ShowCurrentPage then shows the
 * panel for _CurrentPage and, when asked, rebuilds its tree from that state. In all three report
 * controls the check state lives in the icon of record item 1, which GetCheckState reads as 1702
 * checked, 1703 unchecked and 1747 mixed. Search results are kept whole in _CurveInfos and shown
 * 50 rows per page, and ondate lists are cached per profile uri in _CurveOnDates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Settings;
using ObteTo.Gcb.API;
using ObteTo.Gdm.Base;
using XtremeReportControl;
using AxXtremeReportControl;
using Ixbetia.WinACL;
using Strings = ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gcb.ExcelAddIn
{
    internal partial class frmSearch : Form
    {
        #region Constructor
        /// <summary>
        /// Keeps the manager for every API call and creates a 1000 ms timer; timer1_Tick acts on
        /// the page number box only once typing has paused that long.
        /// </summary>
        internal frmSearch(GcbOfficeManager manager)
        {
            InitializeComponent();
            _Manager = manager;
            _Timer = new Timer { Interval = 1000 };
            _Timer.Tick += timer1_Tick;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Source of GcbAPI for the curve search, the ondate lists and the version lists.
        /// </summary>
        private readonly GcbOfficeManager _Manager;
        /// <summary>
        /// Page whose inputs SaveCurrentPage reads, so it must change only after SaveCurrentPage
        /// has run for the page being left.
        /// </summary>
        private PageView _CurrentPage = PageView.Curves;
        /// <summary>
        /// Ondates per profile uri, sorted newest first; filled once per profile so going back and
        /// forth does not call GetCurveOnDates again.
        /// </summary>
        readonly Dictionary<string, DateCollection> _CurveOnDates = new Dictionary<string, DateCollection>();
        readonly StringCollection _Uris = new StringCollection();
        /// <summary>
        /// Version names checked on the versions page; used by Uris only while exactly one uri is
        /// selected.
        /// </summary>
        readonly StringCollection _Versions = new StringCollection();
        /// <summary>
        /// One-based page of search results now shown in rptSearch.
        /// </summary>
        private int _CurrentUrisPage = 1;
        private int _TotalCurvesCount;
        /// <summary>
        /// Rows per result page, used by Paging and by the next and last page arithmetic.
        /// </summary>
        private int _PageSize = 50;
        /// <summary>
        /// Whole result of the last successful search; null before a search or after a failed one,
        /// which makes Paging do nothing.
        /// </summary>
        private CurveInfos _CurveInfos;
        readonly Timer _Timer;
        /// <summary>
        /// Column flags, seeded in Load from OfficeSettings and rebuilt from the checked list items
        /// whenever the Columns page is saved.
        /// </summary>
        private Columns _Columns = Columns.None;
        /// <summary>
        /// Named options gathered on the OnDates, Columns and Options pages; turned into the
        /// _Options string at OK, and only for static curves.
        /// </summary>
        readonly internal PropertyItems OptionProperties = new PropertyItems();
        private string _Options;
        private bool _MultipleUris;

        #endregion

        #region Properties

        /// <summary>
        /// Gives the selected uris, or one uri per checked version when a single curve was narrowed
        /// to versions.
        /// </summary>
        internal StringCollection Uris
        {
            get
            {
                // With one uri and versions "FINAL" and "V2", this yields ondateUri + "/FINAL" and
                // ondateUri + "/V2", where GetOndateUri supplies the dated base uri.
                if (_Uris.Count == 1 && _Versions.Count > 0)
                {
                    var ondateUri = GetOndateUri();
                    return new StringCollection(_Versions.Select(v => ondateUri + "/" + v));
                }

                return _Uris;
            }
        }

        internal string Options
        {
            get { return _Options; }
        }

        internal Columns SelColumns
        {
            get { return _Columns; }
        }

        internal bool MultipleUris
        {
            get { return _MultipleUris; }
        }

        /// <summary>
        /// Set in btnOk_Click from the three radio buttons on the curve page.
        /// </summary>
        internal CurveType CurveType { get; set; }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Sets up the three report controls, the column list and the option combos, then shows the
        /// curve page.
        /// </summary>
        private void frmSearch_Load(object sender, EventArgs e)
        {
            // Icon id passed as the header icon of column 0 in each report control.
            const int iconImage = 1700;
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            pbFilter.Image = GlobalResources.LoadGlbResImage("1447", ImageSize.Small);

            pbSort.Image = GlobalResources.LoadGlbResImage(1860, ImageSize.Small);

            pbOptions.Image = GlobalResources.LoadGlbResImage("904", ImageSize.Small);

            rptSearch.Icons = ResourceManager.ReportIcons;
            rptSearch.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpGridNoLines;
            rptSearch.Columns.DeleteAll();
            // Columns 0 and 1 must keep these positions, because all check logic reads record item
            // [1] and the mouse handler tests ItemIndex 1.
            rptSearch.Columns.Add(0, "Icon", iconImage, (string.Empty), ReportColumnOption.All - (long)ReportColumnOption.Groupable);
            // The check column is left out of sorting and grouping; its header icon is what
            // rpt_MouseDownEvent compares to 1702 to choose between CheckAll and UncheckAll.
            rptSearch.Columns.Add(1, "Check", 1703, "Check/uncheck", ReportColumnOption.All - (long)ReportColumnOption.Sortable - (long)ReportColumnOption.Groupable);
            rptSearch.Columns.Add(2, "Uri", 100, ReportColumnOption.All);
            rptSearch.Columns.Add(3, "Name", 100, ReportColumnOption.All);
            rptSearch.Columns.Add(4, "Profile", 100, ReportColumnOption.All);
            rptSearch.Columns.Add(5, "Ondate", 100, ReportColumnOption.All);

            rptOndates.Icons = ResourceManager.ReportIcons;
            rptOndates.PaintManager.TreeIndent = 10;
            rptOndates.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpGridNoLines;
            rptOndates.Columns.DeleteAll();
            rptOndates.Columns.Add(0, "Icon", iconImage, (string.Empty), ReportColumnOption.All - (long)ReportColumnOption.Groupable);
            rptOndates.Columns.Add(1, "Check", 1703 , "Check/uncheck", ReportColumnOption.All - (long)ReportColumnOption.Sortable - (long)ReportColumnOption.Groupable);
            // The ondate column is not given Sortable, so the tree keeps the order ShowOndatesPage
            // builds: the editable child first, then ondates newest first.
            rptOndates.Columns.Add(2, "CurveOndates", 100, ReportColumnOption.Selectable | ReportColumnOption.Resizable | ReportColumnOption.Groupable);

            rptVersions.Icons = ResourceManager.ReportIcons;
            rptVersions.PaintManager.TreeIndent = 10;
            rptVersions.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpGridNoLines;
            rptVersions.Columns.DeleteAll();
            rptVersions.Columns.Add(0, "Icon", iconImage, (string.Empty), ReportColumnOption.All - (long)ReportColumnOption.Groupable);
            rptVersions.Columns.Add(1, "Check", 1703, "Check/uncheck", ReportColumnOption.All - (long)ReportColumnOption.Sortable - (long)ReportColumnOption.Groupable);
            rptVersions.Columns.Add(2, "Versions", 100, ReportColumnOption.All);

            // Checking the range radio raises rbRng_CheckedChanged, which enables txtRange and
            // disables the ondate tree until the other radio is chosen.
            rbRng.Checked = true;
            ResumeLayout();
            lvColumns.Columns.Add("Columns").Width = 200;
            // Tenors is always checked and its flag always set; lvColumns_ItemCheck keeps item 0
            // from being unchecked.
            var tenorsItem = new ListViewItem("Tenors")
            {
                Checked = true,
                ImageIndex = 2
            };
            lvColumns.Items.Add(tenorsItem);
            _Columns = _Columns | Columns.Tenor;
            // Each further item takes its checked state from OfficeSettings and adds its flag when
            // checked; item texts must match the switch keys in SaveCurrentPage.
            var absTenorsItem = new ListViewItem("Absolute Tenors")
            {
                Checked = OfficeSettings.AbsTenor,
                ImageIndex = 2
            };
            lvColumns.Items.Add(absTenorsItem);
            if (absTenorsItem.Checked)
                _Columns = _Columns | Columns.AbsoluteTenor;
            var expiryItem = new ListViewItem("Expiry")
            {
                Checked = OfficeSettings.Expiry,
                ImageIndex = 2
            };
            lvColumns.Items.Add(expiryItem);
            if (expiryItem.Checked)
                _Columns = _Columns | Columns.Expiry;
            var startDateItem = new ListViewItem("Start Date")
            {
                Checked = OfficeSettings.Start,
                ImageIndex = 2
            };
            lvColumns.Items.Add(startDateItem);
            if (startDateItem.Checked)
                _Columns = _Columns | Columns.Start;
            var endDateItem = new ListViewItem("End Date")
            {
                Checked = OfficeSettings.End,
                ImageIndex = 2
            };
            lvColumns.Items.Add(endDateItem);
            if (endDateItem.Checked)
                _Columns = _Columns | Columns.End;
            var changeItem = new ListViewItem("Change")
            {
                Checked = OfficeSettings.Change,
                ImageIndex = 2
            };
            lvColumns.Items.Add(changeItem);
            if (changeItem.Checked)
                _Columns = _Columns | Columns.Change;
            var sourceItem = new ListViewItem("Source")
            {
                Checked = OfficeSettings.Source,
                ImageIndex = 2
            };
            lvColumns.Items.Add(sourceItem);
            if (sourceItem.Checked)
                _Columns = _Columns | Columns.Source;
            var priceTypeItem = new ListViewItem("Price Type")
            {
                Checked = OfficeSettings.PriceType,
                ImageIndex = 2
            };
            lvColumns.Items.Add(priceTypeItem);
            if (priceTypeItem.Checked)
                _Columns = _Columns | Columns.PriceType;
            var complianceItem = new ListViewItem("Compliance")
            {
                Checked = OfficeSettings.ComplianceColumn,
                ImageIndex = 2
            };
            lvColumns.Items.Add(complianceItem);
            if (complianceItem.Checked)
                _Columns |= Columns.ComplianceColumn;
            var statusItem = new ListViewItem("Status")
            {
                Checked = OfficeSettings.QualityStatus,
                ImageIndex = 2
            };
            lvColumns.Items.Add(statusItem);
            if (statusItem.Checked)
                _Columns |= Columns.Status;
            var statusInfoItem = new ListViewItem("Status Information")
            {
                Checked = OfficeSettings.StatusInfo,
                ImageIndex = 2
            };
            lvColumns.Items.Add(statusInfoItem);
            if (statusInfoItem.Checked)
                _Columns |= Columns.StatusInformation;
            var failedStatusItem = new ListViewItem("Failed Status")
            {
                Checked = OfficeSettings.FailedInfo,
                ImageIndex = 2
            };
            lvColumns.Items.Add(failedStatusItem);
            if (failedStatusItem.Checked)
                _Columns |= Columns.FailedColumn;
            var plausibleStatusItem = new ListViewItem("Plausible Status")
            {
                Checked = OfficeSettings.PlausibleInfo,
                ImageIndex = 2
            };
            lvColumns.Items.Add(plausibleStatusItem);
            if (plausibleStatusItem.Checked)
                _Columns |= Columns.PlausibleColumn;
           
            // Item order matters: indexes 0, 1 and 2 become index values "R", "A" and "D" in
            // SaveCurrentPage and drive cmbIndex_SelectedIndexChanged.
            cmbIndex.Items.Add("Relative Tenors");
            cmbIndex.Items.Add("Absolute Tenors");
            cmbIndex.Items.Add("Delivery Dates");
            // Setting the index raises SelectedIndexChanged, which enables the tenor filter group
            // and disables calendar and scale method.
            cmbIndex.SelectedIndex = 0;

            // Index 0 is saved as sort "g" and index 1 as "d".
            cmbSort.Items.Add("Granularity");
            cmbSort.Items.Add("Delivery dates");
            cmbSort.SelectedIndex = 0;

            // Both combos are filled from resource strings with ";" and ":" passed to Populate;
            // the selected ItemData.Data is what SaveCurrentPage writes as "scalemethod" and
            // "calendar".
            cmbScaleMethod.Populate(ResModule.LoadResString(108), ";", ":");
            cmbScaleMethod.SelectByItem("end",true);

            cmbCal.Populate(ResModule.LoadResString(109), ";", ":");
            cmbCal.SelectByItem("daily", true);
            _CurrentPage = PageView.Curves;
            ShowCurrentPage(true);
        }
        /// <summary>
        /// Validates the selection, fixes the curve type and, for static curves, builds the options
        /// string before hiding the dialog.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Saving first makes checks and inputs on the page left open count toward the tests
            // below.
            SaveCurrentPage();
            if (_Uris.Count == 0)
            {
                TaskDialog.Show(ResModule.LoadResString(132), TaskDialogIcon.Information);
                return;
            }

            // A single curve needs at least one of the Tenor and AbsoluteTenor columns; Load and
            // lvColumns_ItemCheck both keep Tenor set.
            if (_Uris.Count == 1 && (_Columns & Columns.Tenor) == 0 && (_Columns & Columns.AbsoluteTenor) == 0)
            {
                TaskDialog.Show(ResModule.LoadResString(133), TaskDialogIcon.Information);
                return;
            }

            // Static and Live come from their radios, and any other state is taken as CurveSeries.
            if (rbStatic.Checked)
                CurveType = CurveType.Static;
            else if (rbLive.Checked)
                CurveType = CurveType.Live;
            else
            {
                CurveType = CurveType.CurveSeries;
            }


            // For other curve types _Options is left as it was.
            if (CurveType == CurveType.Static)
            {
                _Options = GetStringFromPropertyItems(OptionProperties);
            }

            // Setting DialogResult on a modal form ends ShowDialog; Hide keeps the form alive so
            // the caller can read the properties.
            DialogResult = DialogResult.OK;
            Hide();
        }
        /// <summary>
        /// Runs a new search on the expression, replaces the stored results and shows page 1.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Cleared before the call so that a failed search leaves Paging inert instead of
            // paging the old results.
            _TotalCurvesCount = 0;
            _CurveInfos = null;
            var criteria = new CurveSearchCriteria { Expression = tbExpr.Text };
            var infos = _Manager.GcbAPI.SearchCurves(criteria, -1, -1);

            if (_Manager.GcbAPI.HasException)
            {
                // On failure the previous selection in _Uris is kept and the grid is not touched.
                TaskDialog.Show("Curves", ResModule.LoadResString(134), _Manager.GcbAPI.Exception, TaskDialogIcon.Error);
                return;
            }

            _CurveInfos = infos;
            _TotalCurvesCount = infos.Count;
            // A successful search drops every earlier curve selection.
            _Uris.Clear();
            _CurrentUrisPage = 1;
            Paging(_CurrentUrisPage);
        }

        /// <summary>
        /// Shows one page of _CurveInfos in rptSearch and updates the page box and the total label.
        /// </summary>
        private void Paging(int pagenum)
        {
            // Before any search, or with a page below 1, the page is reset to 1 and nothing is
            // drawn.
            if(_CurrentUrisPage<1 || _CurveInfos==null)
            {
                _CurrentUrisPage = 1;
                return;
            }
                
            tsTxtBox.Text = pagenum.ToString();
            // Total pages round up: 120 curves at 50 per page gives 120 % 50 = 20, so 120 / 50 + 1
            // = 3 and the label reads " of 3".
            lblTotalPgs.Text = " of " + ((_TotalCurvesCount % _PageSize == 0) ? (_TotalCurvesCount / _PageSize).ToString() : (_TotalCurvesCount / _PageSize + 1).ToString());
            // Page 3 of those 120 skips (3 - 1) * 50 = 100 results and takes the remaining 20.
            var currentInfos = new CurveInfos( _CurveInfos.Skip((pagenum-1) * _PageSize).Take(_PageSize));
            PopulateCinfos(currentInfos);

        }

        /// <summary>
        /// Rebuilds the grid rows for one result page and focuses the first row.
        /// </summary>
        private void PopulateCinfos(CurveInfos currentInfos)
        {
            rptSearch.Records.DeleteAll();
            foreach (var info in currentInfos)
            {
                var uri = GetCurveInfoUri(info.Uri);
                var rc = rptSearch.Records.Add();
                rc.AddItem(string.Empty).Icon = 1235;
                // Checked when _Uris already holds an entry matched by ContainsStartingWith on
                // this uri, so checks survive page changes and later ondate suffixes.
                rc.AddItem(string.Empty).Icon = _Uris.ContainsStartingWith(uri, true) ? 1702 : 1703;
                rc.AddItem(uri);
                rc.AddItem(info.Name);
                rc.AddItem(info.Profile);
                rc.AddItem(info.OnDate.ToString("dd-MM-yyyy"));
                rc.Tag = uri + "/" + info.Profile;
            }
            rptSearch.Populate();

            // An empty page leaves nothing to focus.
            if (rptSearch.Rows.Count <= 0)
                return;
            rptSearch.FocusedRow = rptSearch.Rows.get_Row(0);
            rptSearch.FocusedRow.Selected = true;
            rptSearch.FocusedRow.EnsureVisible();
        }
        /// <summary>
        /// Each paging handler saves the checks of the rows shown before replacing them, so no
        /// selection is lost between pages.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            SaveCurrentPage();
            _CurrentUrisPage = 1;
            Paging(_CurrentUrisPage);

        }
        private void btnPrevPg_Click(object sender, EventArgs e)
        {
            SaveCurrentPage();
            // Never goes below page 1.
            _CurrentUrisPage = _CurrentUrisPage > 1 ? _CurrentUrisPage - 1 : 1;
            Paging(_CurrentUrisPage);
        }
        private void btnNextPg_Click(object sender, EventArgs e)
        {
            SaveCurrentPage();
            // Advances only while earlier pages have not covered every result: with 120 results,
            // page 2 moves on because 100 < 120, but page 3 stays because 150 is not below 120.
            _CurrentUrisPage = (_CurrentUrisPage * _PageSize) < _TotalCurvesCount ? _CurrentUrisPage + 1 : _CurrentUrisPage;
            Paging(_CurrentUrisPage);

        }
        private void btnLast_Click(object sender, EventArgs e)
        {
            SaveCurrentPage();
            // Same round-up as the label; with no results this gives page 0, which Paging turns
            // back into 1 without drawing.
            _CurrentUrisPage = _TotalCurvesCount % _PageSize == 0 ? _TotalCurvesCount / _PageSize : _TotalCurvesCount / _PageSize + 1;
            Paging(_CurrentUrisPage);

        }

        /// <summary>
        /// Steps back one wizard page; the target tree is not rebuilt, so its checks are shown as
        /// the user left them.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            SaveCurrentPage();
            // Versions goes to OnDates and OnDates to Curves; Columns goes to Versions or OnDates
            // for static curves and to Curves otherwise; Options goes to Versions when versions
            // were picked, else OnDates; Curves stays.
            _CurrentPage = _CurrentPage == PageView.Versions ? PageView.OnDates : _CurrentPage == PageView.OnDates ? PageView.Curves : _CurrentPage == PageView.Columns ? (rbStatic.Checked ? (CanShowVersions ? PageView.Versions : PageView.OnDates) : PageView.Curves) : (_CurrentPage == PageView.Options ? (_Versions.Any() ? PageView.Versions : PageView.OnDates) : _CurrentPage);
            ShowCurrentPage(false);
        }

        /// <summary>
        /// Steps forward according to the current page and the choices saved a moment earlier; the
        /// new page's tree is rebuilt.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            SaveCurrentPage();
            switch (_CurrentPage)
            {
                // At least one curve must be checked; live curves skip ondates and versions and go
                // straight to column selection.
                case PageView.Curves:
                    if (_Uris.Count == 0)
                    {
                        TaskDialog.Show(ResModule.LoadResString(135), TaskDialogIcon.Information);
                        _CurrentPage = PageView.Curves;
                    }
                    else
                        _CurrentPage = rbLive.Checked ? PageView.Columns : PageView.OnDates;
                    break;
                // A single static curve with no multi-date range goes to Versions; otherwise
                // multiple curves go to Options and one curve to Columns.
                case PageView.OnDates:
                    _CurrentPage = CanShowVersions? PageView.Versions : (_MultipleUris? PageView.Options : PageView.Columns);
                    // Versions are cleared when that page is skipped, so the Uris property does
                    // not expand the curve by stale version picks.
                    if(_CurrentPage != PageView.Versions)
                        _Versions.Clear();
                    break;
                case PageView.Versions:
                    // More than one version yields several curves, which need combining options; a
                    // single version only needs columns.
                    _CurrentPage = _Versions.Count > 1 ? PageView.Options : PageView.Columns;
                    break;
            }
            ShowCurrentPage(true);
        }

        /// <summary>
        /// True only for one static curve whose range, if any, does not span two different dates;
        /// as a side effect it refreshes _MultipleUris.
        /// </summary>
        private bool CanShowVersions
        {
            get
            {
                var range = OptionProperties.Contains("range") ? OptionProperties["range"].Value : string.Empty;
                _MultipleUris = _Uris.Count > 1;
                if (!_MultipleUris && !string.IsNullOrEmpty(range))
                {
                    // The stored range text is prefixed with RangeUri.GetDefault() before SetUri
                    // parses it; a range counts as multiple when OriginalFrom and OriginalTo are
                    // both set and differ.
                    range = RangeUri.GetDefault() + "/" + range;
                    var rngUri = new RangeUri();
                    rngUri.SetUri(range);
                    if (rngUri.OriginalFrom != null && rngUri.OriginalTo != null && !rngUri.OriginalFrom.Equals(rngUri.OriginalTo))
                    {
                        _MultipleUris = true;
                    }
                }
                return !_MultipleUris && rbStatic.Checked;
            }
        }
        /// <summary>
        /// The granularity boxes are usable only in filter mode; switching back to all tenors
        /// empties the filter expression so no filter is saved.
        /// </summary>
        private void rbFilterTenors_CheckedChanged(object sender, EventArgs e)
        {
            chkYears.Enabled = chkSeasons.Enabled = chkQuarters.Enabled = chkMonths.Enabled = rbFilterTenors.Checked;
            if (!rbFilterTenors.Checked)
                txtExpr.Clear();
        }
        /// <summary>
        /// The tenor filter applies only to relative tenors (index 0); calendar and scale method
        /// apply only to delivery dates (index 2).
        /// </summary>
        private void cmbIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            gbFilter.Enabled = cmbIndex.SelectedIndex == 0;
            cmbCal.Enabled = cmbScaleMethod.Enabled = cmbIndex.SelectedIndex==2;
        }
        /// <summary>
        /// Each granularity box rebuilds txtExpr from all four boxes, replacing whatever was typed
        /// there.
        /// </summary>
        private void chkMonths_CheckedChanged(object sender, EventArgs e)
        {
            txtExpr.Text = AddExpression();
        }
        private void chkQuarters_CheckedChanged(object sender, EventArgs e)
        {
            txtExpr.Text = AddExpression();
        }
        private void chkSeasons_CheckedChanged(object sender, EventArgs e)
        {
            txtExpr.Text = AddExpression();
        }
        private void chkYears_CheckedChanged(object sender, EventArgs e)
        {
            txtExpr.Text = AddExpression();
        }

        /// <summary>
        /// Double-clicking a data row toggles its check like a click in the check column; group
        /// rows are ignored.
        /// </summary>
        private void rpt_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            if (e.IsGroupRow()) return;
            ToggleCheck(sender as AxReportControl, e.row.Record);
        }
        /// <summary>
        /// Left clicks on the check column header check or uncheck every visible record; left
        /// clicks in a row's check cell toggle that record.
        /// </summary>
        private void rpt_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            if (e.GetMouseButtons() != MouseButtons.Left)
                return;
            var repCtrl = sender as AxReportControl;
            var ht = repCtrl.HitTest(e.x, e.y);
            if (ht.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                // Only the header of the check column, item index 1, reacts.
                if (ht.Column == null || ht.Column.ItemIndex != 1) return;
                // A header that is unchecked or mixed leads to check all; only a fully checked
                // header leads to uncheck all.
                if (ht.Column.Icon != 1702)
                    CheckAll(repCtrl);
                else
                    UncheckAll(repCtrl);
            }
            else if (ht.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea && ht.Column != null && ht.Row != null)
            {
                if (ht.Column.ItemIndex == 1)
                    ToggleCheck(repCtrl, ht.Row.Record);
            }
        }

        //Editing
        private void rptOndates_ValueChanging(object sender, AxXtremeReportControl._DReportControlEvents_ValueChangingEvent e)
        {
            // A numeric entry in the ondate column gets an "L" prefix, so a spinner value of -1
            // becomes "L-1" as both text and tag; SaveCurrentPage appends the tag to the parent
            // profile uri.
            if (e.column.Index == 2 && ((object)e.newValue).IsNumeric())
            {
                e.item.SetValue("L" + ((object)e.newValue)?.ToString(), "L" + ((object)e.newValue)?.ToString());
                e.item.Record.Tag = "L" + ((object)e.newValue)?.ToString();
            }
            else
            {
                // Any other entry is kept as typed, with the raw value as the tag.
                e.item.SetValue(((object) e.newValue).ToString(), e.newValue);
                e.item.Record.Tag = e.newValue;
            }

        }

        /// <summary>
        /// Range mode and tree mode are exclusive: one input is enabled and the other disabled.
        /// </summary>
        private void rbRng_CheckedChanged(object sender, EventArgs e)
        {

            txtRange.Enabled = rbRng.Checked;
            if (!rbRng.Checked)
            {
                // Leaving range mode puts the default text back, so returning to it starts from
                // "L/L".
                txtRange.Text = "L/L";
            }
            rptOndates.Enabled = !rbRng.Checked;
            rptOndates.Redraw();
        }

        /// <summary>
        /// Refuses to uncheck the first item, Tenors, so every column set keeps the tenor column.
        /// </summary>
        private void lvColumns_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.Index == 0)
                e.NewValue = CheckState.Checked;

        }

        #endregion

        #region Others
        /// <summary>
        /// Marks every visible record and its visible descendants checked, sets the header to match
        /// and redraws.
        /// </summary>
        public void CheckAll(AxReportControl repControl)
        {

            SetCheckIcon(repControl.Records, 1702 );
            SetCheckHeaderIcon(repControl, 1702);
            repControl.Populate();
        }
        public void UncheckAll(AxReportControl repControl)
        {
            SetCheckIcon(repControl.Records, 1703 );
            SetCheckHeaderIcon(repControl, 1703 );
            repControl.Populate();
        }

        /// <summary>
        /// Sets this record even when hidden, then its visible descendants through the collection
        /// overload.
        /// </summary>
        private void SetCheckIcon(ReportRecord record, int icon)
        {
            record[1].Icon = icon;
            if (record.Childs.Count > 0)
            {
                SetCheckIcon(record.Childs, icon);
            }
        }
        /// <summary>
        /// Hidden records and everything below them are skipped.
        /// </summary>
        private void SetCheckIcon(ReportRecords records, int icon)
        {
            foreach (var rec in records.Cast<ReportRecord>().Where(rc => rc.Visible))
            {
                rec[1].Icon = icon;
                if (rec.Childs.Count > 0)
                {
                    SetCheckIcon(rec.Childs, icon);
                }
            }
        }
        /// <summary>
        /// Same as the collection overload but leaves out the record at position exceptionalIndex;
        /// the position counts hidden records too.
        /// </summary>
        private void SetCheckIcon(ReportRecords records, int icon, int exceptionalIndex)
        {
            int count = 0;
            foreach (ReportRecord rc in records)
            {
                if (exceptionalIndex != count && rc.Visible)
                {
                    rc[1].Icon = icon;
                    if (rc.Childs.Count > 0)
                    {
                        SetCheckIcon(rc.Childs, icon);
                    }
                }
                count++;
            }
        }

        private void SetCheckHeaderIcon(AxReportControl repControl, int icon)
        {
            repControl.Columns[1].Icon = icon;
        }
        /// <summary>
        /// Flips a record and its subtree: checked becomes unchecked, and unchecked or mixed
        /// becomes checked; ancestors and the header are then recomputed from their children before
        /// redrawing.
        /// </summary>
        private void ToggleCheck(AxReportControl repControl, ReportRecord record)
        {
            SetCheckIcon(record, record[1].Icon != 1702 ? 1702 : 1703);
            UpdateCheckParent(record);
            UpdateCheckHeader(repControl);
            repControl.Populate();
        }
        /// <summary>
        /// The header reflects the visible top-level records: all checked 1702, all unchecked 1703,
        /// anything else 1747.
        /// </summary>
        private void UpdateCheckHeader(AxReportControl repControl)
        {
            var state = GetCheckState(repControl.Records);
            switch (state)
            {
                case TriState.True:
                    SetCheckHeaderIcon(repControl, 1702);
                    break;
                case TriState.False: SetCheckHeaderIcon(repControl, 1703);
                    break;
                default:
                    SetCheckHeaderIcon(repControl, 1747);
                    break;
            }
        }
        /// <summary>
        /// Walks every ancestor up to the root and sets its icon from its own children, so a partly
        /// checked subtree shows as mixed at each level.
        /// </summary>
        private void UpdateCheckParent(ReportRecord child)
        {
            for (var parent = child.ParentRecord; parent != null; parent = parent.ParentRecord)
            {

                ReportRecordItem chItem = parent[1];

                int icon;
                switch (GetCheckState(parent))
                {
                    case TriState.True:
                        icon = 1702;
                        break;
                    case TriState.False:
                        icon = 1703;
                        break;
                    default:
                        icon = 1747;
                        break;
                }
                chItem.Icon = icon;

            }

        }
        private TriState GetCheckState(ReportRecord record)
        {
            return GetCheckState(record.Childs);
        }
        /// <summary>
        /// Works out the combined state of the visible records in a collection.
        /// </summary>
        private TriState GetCheckState(ReportRecords records)
        {
            // An empty collection counts as unchecked, so a control with no records shows an
            // unchecked header.
            if (records.Count <= 0) return TriState.False;

            bool checkedFound = false, uncheckedFound = false, indeterminateFound = false;

            // Hidden records are ignored; if none is visible no flag is set and the result is
            // Default, the mixed state.
            foreach (ReportRecord rc in records.Cast<ReportRecord>().Where(rc => rc.Visible))
            {
                var icon = ((ReportRecord)rc)[1].Icon;
                if (icon == 1702) checkedFound = true;
                if (icon == 1703) uncheckedFound = true;
                if (icon == 1747) indeterminateFound = true;
            }


            // One mixed child, or checked and unchecked children together, give Default.
            if (checkedFound && !uncheckedFound && !indeterminateFound)
                return TriState.True;
            if (uncheckedFound && !checkedFound && !indeterminateFound)
                return TriState.False;

            return TriState.Default;
        }

        /// <summary>
        /// Builds the tenor filter from the granularity boxes in a fixed order: Months and Years
        /// give "[MY]", all four give "[MQSY]", none gives an empty string.
        /// </summary>
        private string AddExpression()
        {
            string e = string.Empty;

            if (chkMonths.Checked)
                e += "M";
            if (chkQuarters.Checked)
                e += "Q";
            if (chkSeasons.Checked)
                e += "S";
            if (chkYears.Checked)
                e += "Y";
            return string.IsNullOrEmpty(e) ? e : "[" + e + "]";
        }
        #endregion

        #region Optionset Handlers
        
        /// <summary>
        /// Copies the inputs of the page in _CurrentPage into the shared state; every navigation
        /// and OK calls it before _CurrentPage changes.
        /// </summary>
        private void SaveCurrentPage()
        {
            switch (_CurrentPage)
            {
                case PageView.Curves:
                    foreach (ReportRecord rec in rptSearch.Records)
                    {
                        var uri = rec.Tag.ToString();
                        var profUri = GetCurveProfileUri(uri);
                        if (rec[1].Icon == 1702 && !_Uris.ContainsStartingWith(uri, true))
                        {
                            _Uris.Add(uri);
                        }
                        else if (rec[1].Icon == 1703 && _Uris.ContainsStartingWith(profUri, true))
                        {
                            _Uris.RemoveStartingWith(profUri, true);
                        }
                    }
                    
                    break;
                // Each version row adds or removes its name by the same rule as curve rows.
                case PageView.Versions:
                    foreach (ReportRecord record in rptVersions.Records)
                    {
                        var value = record.Tag.ToString();
                        if (record[1].Icon == 1702 && !_Versions.ContainsStartingWith(value, true))
                        {
                            _Versions.Add(value);
                        }
                        else if (record[1].Icon == 1703 && _Versions.ContainsStartingWith(value, true))
                        {
                            _Versions.RemoveStartingWith(value, true);
                        }
                    }
                    break;
                case PageView.OnDates:
                    // In range mode _Uris keeps its profile uris and the range text goes into
                    // OptionProperties as "range".
                    if (rbRng.Checked && txtRange.Text != string.Empty)
                    {
                        var value = txtRange.Text;
                        if (!OptionProperties.Contains("range"))
                        {
                            OptionProperties.Add(new PropertyItem("range", value));
                        }
                        else
                            OptionProperties["range"].Value = value;
                        // Same multi-curve test as CanShowVersions, repeated so _MultipleUris is
                        // current right after saving.
                        _MultipleUris = _Uris.Count > 1;
                        if (!_MultipleUris && !string.IsNullOrEmpty(value))
                        {
                            value = RangeUri.GetDefault() + "/" + value;
                            var rngUri = new RangeUri();
                            rngUri.SetUri(value);
                            if (rngUri.OriginalFrom != null && rngUri.OriginalTo != null && !rngUri.OriginalFrom.Equals(rngUri.OriginalTo))
                            {
                                _MultipleUris = true;
                            }

                        }
                    }
                    else
                    {
                        // In tree mode any saved range is dropped and _Uris is rebuilt from the
                        // tree alone.
                        if (OptionProperties.Contains("range"))
                            OptionProperties.Remove(OptionProperties["range"]);
                        _Uris.Clear();
                        foreach (ReportRecord rec in rptOndates.Records.Cast<ReportRecord>().Where(rc => ((ReportRecord)rc)[1].Icon == 1702 || ((ReportRecord)rc)[1].Icon == 1747))
                        {
                            var parUri = rec.Tag.ToString();

                            foreach (ReportRecord cr in rec.Childs.Cast<ReportRecord>().Where(crc => ((ReportRecord)crc)[1].Icon == 1702))
                            {
                                var uri = parUri + "/" + cr.Tag?.ToString();
                                if (!_Uris.ContainsStartingWith(uri, true))
                                {
                                    _Uris.Add(uri);
                                }
                            }
                        }

                    }
                    
                    break;
                case PageView.Columns:
                    // Flags start empty and come only from the currently checked items, so
                    // unchecked columns are removed.
                    _Columns = Columns.None;
                    foreach (var item in lvColumns.CheckedItems)
                    {
                        var key = ((ListViewItem)item).Text;
                        switch (key)
                        {
                            case "Tenors":
                                _Columns = _Columns | Columns.Tenor;
                                break;
                            case "Absolute Tenors":
                                _Columns = _Columns | Columns.AbsoluteTenor;
                                break;
                            case "Expiry":
                                _Columns = _Columns | Columns.Expiry;
                                break;
                            case "Start Date":
                                _Columns = _Columns | Columns.Start;
                                break;
                            case "End Date":
                                _Columns = _Columns | Columns.End;
                                break;
                            case "Change":
                                _Columns = _Columns | Columns.Change;
                                break;
                            case "Source":
                                _Columns = _Columns | Columns.Source;
                                break;
                            case "Price Type":
                                _Columns = _Columns | Columns.PriceType;
                                break;
                            case "Compliance":
                                _Columns |= Columns.ComplianceColumn;
                                break;
                            case "Status":
                                _Columns |= Columns.Status;
                                break;
                            case "Status Information":
                                _Columns |= Columns.StatusInformation;
                                break;
                            case "Failed Status":
                                _Columns |= Columns.FailedColumn;
                                break;
                            case "Plausible Status":
                                _Columns |= Columns.PlausibleColumn;
                                break;
                        }
                    }
                    // The single-curve virtual tenor box sets "virtual" to true, or false if the
                    // option already exists.
                    if (chkVTSingle.Checked)
                    {
                        if (!OptionProperties.Contains("virtual"))
                        {
                            OptionProperties.Add(new PropertyItem("virtual", BaseType.Boolean, true));
                        }
                        else
                            OptionProperties.SetValueAsBoolean("virtual", true);

                    }
                    else if (OptionProperties.Contains("virtual"))
                        OptionProperties.SetValueAsBoolean("virtual", false);
                    break;
                // Writes sort, index, filter, calendar, scale method, virtual and ondate sort
                // options from the Options page.
                case PageView.Options:
                    if (!OptionProperties.Contains("sort"))
                    {
                        OptionProperties.Add(new PropertyItem("sort"));

                    }

                    // Sort is rewritten from the combo on every save before the reverse prefix is
                    // applied, so saving twice gives "-g" and not "--g".
                    OptionProperties.SetValue("sort", cmbSort.SelectedIndex == 0 ? "g" : "d");

                    if (!OptionProperties.Contains("index"))
                    {
                        OptionProperties.Add(new PropertyItem("index"));

                    }
                    // Relative tenors store index "R" and keep a filter only when the expression
                    // is not empty; the other index choices drop any filter.
                    if (cmbIndex.SelectedIndex == 0)
                    {
                        OptionProperties.SetValue("index", "R");
                        if (!string.IsNullOrEmpty(txtExpr.Text))
                        {
                            if (!OptionProperties.Contains("filter"))
                            {
                                OptionProperties.Add(new PropertyItem("filter", txtExpr.Text));

                            }
                            else
                                OptionProperties.SetValue("filter", txtExpr.Text);
                        }
                        else if (OptionProperties.Contains("filter"))
                            OptionProperties.Remove(OptionProperties["filter"]);
                    }
                    else
                    {
                        OptionProperties.SetValue("index", cmbIndex.SelectedIndex == 1 ? "A" : "D");
                        if (OptionProperties.Contains("filter"))
                            OptionProperties.Remove(OptionProperties["filter"]);
                    }

                    // Calendar and scale method exist only for delivery-date indexing and are
                    // removed otherwise.
                    if (OptionProperties.GetValue("index") == "D")
                    {
                        if (!OptionProperties.Contains("calendar"))
                        {
                            OptionProperties.Add(new PropertyItem("calendar", (cmbCal.SelectedItem as ItemData).Data));
                        }
                        else
                            OptionProperties.SetValue("calendar", (cmbCal.SelectedItem as ItemData).Data.ToString());

                        if (!OptionProperties.Contains("scalemethod"))
                        {
                            OptionProperties.Add(new PropertyItem("scalemethod", (cmbScaleMethod.SelectedItem as ItemData).Data));
                        }
                        else
                            OptionProperties.SetValue("scalemethod", (cmbScaleMethod.SelectedItem as ItemData).Data.ToString());
                    }
                    else
                    {
                        if (OptionProperties.Contains("calendar"))
                            OptionProperties.Remove(OptionProperties["calendar"]);
                        if (OptionProperties.Contains("scalemethod"))
                            OptionProperties.Remove(OptionProperties["scalemethod"]);
                    }

                    // Reverse is stored as a leading "-" on the sort value, for example "-d".
                    if (chkReverse.Checked)
                    {
                        OptionProperties.SetValue("sort", "-" + OptionProperties.GetValue("sort"));
                    }
                    if (chkVTMultiple.Checked)
                    {
                        if (!OptionProperties.Contains("virtual"))
                        {
                            OptionProperties.Add(new PropertyItem("virtual", BaseType.Boolean, true));

                        }
                        else
                            OptionProperties.SetValueAsBoolean("virtual", true);

                    }
                    else if (OptionProperties.Contains("virtual"))
                        OptionProperties.SetValueAsBoolean("virtual", false);
                    // Curve ondate order is always written, as "DESC" or "ASC".
                    if (!OptionProperties.Contains("ondatesort"))
                    {
                        OptionProperties.Add(new PropertyItem("ondatesort"));

                    }

                    OptionProperties.SetValue("ondatesort", rbDescending.Checked ? "DESC" : "ASC");
                    break;
            }
        }

        /// <summary>
        /// updateTree is true from Load and Next, which rebuild the ondate or version tree, and
        /// false from Previous, which keeps the user's checks.
        /// </summary>
        private void ShowCurrentPage(bool updateTree)
        {
            switch (_CurrentPage)
            {
                case PageView.Curves:
                    ShowCurvePage();
                    break;
                case PageView.OnDates:
                    ShowOndatesPage(updateTree);
                    break;
                case PageView.Columns:
                    ShowColumnsPage();
                    break;
                case PageView.Options:
                    ShowOptionsPage();
                    break;
                case PageView.Versions:
                    ShowVersionsPage(updateTree);
                    break;
            }
        }

        /// <summary>
        /// Shows the search page; Previous is disabled here because it is the first page.
        /// </summary>
        private void ShowCurvePage()
        {
            pnlCurves.Visible = true;
            pnlOndates.Visible = false;
            pnlVersions.Visible = false;
            pnlLiveColumns.Visible = false;
            pnlOptions.Visible = false;
            btnPrev.Enabled = false;
            btnNext.Enabled = true;
            btnOk.Enabled = true;
            tbExpr.Select();
            lblPageTitle.Text = @"Select Curves";
            lblPageText.Text = @"Search for curves, select the type, provide ondate information and preferred options to display";


        }
        /// <summary>
        /// Shows the ondate page and, when asked, rebuilds one tree node per selected curve; Next
        /// is disabled for curve series, so OK is the only way on.
        /// </summary>
        private void ShowOndatesPage(bool updateTree)
        {
            pnlCurves.Visible = false;
            pnlOndates.Visible = true;
            pnlVersions.Visible = false;
            pnlLiveColumns.Visible = false;
            pnlOptions.Visible = false;
            btnPrev.Enabled = true;
            btnNext.Enabled = !rbSeries.Checked;
            btnOk.Enabled = true;
            lblPageTitle.Text = @"Select ondates";
            lblPageText.Text = @"Provide a range uri or select the ondates for the chosen curves.";
            // Without a rebuild the existing records and their check icons stay as they were.
            if (!updateTree)
                return;
            rptOndates.Records.DeleteAll();
            foreach (var uri in _Uris)
            {
                var profUri = GetCurveProfileUri(uri);
                var parent = rptOndates.Records.Add();
                parent.AddItem(string.Empty).Icon = 1235;
                parent.AddItem(string.Empty).Icon = 1702;
                parent.AddItem(Strings.Trim(profUri)).Editable = false;

                parent.Tag = profUri;

                // The first child is an editable "L" entry with a spinner and starts checked, so
                // each curve gets one ondate unless the user changes it.
                var child = parent.Childs.Add();
                child.AddItem(string.Empty).Icon = 1239;
                child.AddItem(string.Empty).Icon = 1702;
                var colItem = child.AddItem("L");
                colItem.Editable = true;
                colItem.CreateEditOptions();
                colItem.EditOptions.AddSpinButton().SpinButtonMax = -1;
                colItem.EditOptions.ConstraintEdit = false;
                colItem.EditOptions.AllowEdit = true;
                child.Tag = "L";


                // Ondates come from the cache when this profile was loaded before, and from the
                // API otherwise.
                var onDates = !_CurveOnDates.ContainsKey(profUri) ? _Manager.GcbAPI.GetCurveOnDates(profUri) : _CurveOnDates[profUri];
                // Sorting then reversing puts the newest ondate at index 0, which ShowVersionsPage
                // and GetOndateUri use as the default date.
                onDates.Sort();
                onDates.Reverse();
                if (!_CurveOnDates.ContainsKey(profUri))
                    _CurveOnDates.Add(profUri, onDates);

                // Each ondate becomes an unchecked child tagged with its dd-MM-yyyy text, the same
                // text appended to the uri when checked.
                foreach (var ondate in onDates)
                {
                    var od = ondate.ToString("dd-MM-yyyy");
                    var odChild = parent.Childs.Add();
                    odChild.AddItem(string.Empty).Icon = 1239;
                    odChild.AddItem(string.Empty).Icon = 1703;
                    odChild.AddItem(Strings.Trim(od)).Editable = false;
                    odChild.Tag = od; 
                }
                
            }

            rptOndates.Populate();
            if (rptOndates.Rows.Count < 1 )
                return;
            rptOndates.FocusedRow = rptOndates.Rows.get_Row(0);
            rptOndates.FocusedRow.Selected = true;
            rptOndates.FocusedRow.EnsureVisible();

        }
        /// <summary>
        /// Shows the version page and, when asked, lists the versions of the single selected curve
        /// with "FINAL" checked.
        /// </summary>
        private void ShowVersionsPage(bool updateTree)
        {
            pnlCurves.Visible = false;
            pnlOndates.Visible = false;
            pnlVersions.Visible = true;
            pnlLiveColumns.Visible = false;
            pnlOptions.Visible = false;
            btnPrev.Enabled = true;
            btnNext.Enabled = true;
            btnOk.Enabled = true;
            lblPageTitle.Text = @"Select versions";
            lblPageText.Text = @"Select the versions for the chosen curves.";
            if (!updateTree)
                return;
            rptVersions.Records.DeleteAll();
            // Versions are listed only for exactly one curve; otherwise the list stays empty.
            if (_Uris.Count == 1)
            {
                var uri2 = new CurveUri(_Uris[0]);
                string base_uri = null;
                // A uri that already has an ondate is used as is; otherwise the newest cached
                // ondate of its profile is appended.
                if (uri2.HasOnDate)
                {
                    base_uri = uri2.ToString();
                }
                else {
                    var curveUri = uri2.ToString();
                    if (curveUri.EndsWith("/L"))
                    {
                        curveUri = curveUri.Substring(0, curveUri.Length - 2);
                        // A profile without ondates leaves the version list empty and unfocused.
                        if(_CurveOnDates[curveUri].Count == 0)
                            return;
                        base_uri = curveUri + "/" + _CurveOnDates[curveUri][0].ToString("dd-MM-yyyy");
                    }
                    else
                    {
                        if(_CurveOnDates[curveUri].Count == 0)
                            return;
                        base_uri = curveUri + "/" + _CurveOnDates[curveUri][0].ToString("dd-MM-yyyy");
                    }
                }

                rptVersions.Records.DeleteAll();
                foreach (var info in _Manager.GcbAPI.GetCurveVersions(base_uri))
                {
                    // The LIVE version is never offered, matched case-insensitively; FINAL is
                    // pre-checked only on an exact-case match.
                    if (string.Compare(info.Name, "LIVE", StringComparison.InvariantCultureIgnoreCase) == 0) continue;
                    var rc = rptVersions.Records.Add();
                    rc.AddItem(string.Empty).Icon = 1235;
                    rc.AddItem(string.Empty).Icon = string.Compare(info.Name, "FINAL", StringComparison.InvariantCulture) == 0 ? 1702 : 1703;
                    rc.AddItem(info.Name);
                    rc.Tag = info.Name;
                }
                rptVersions.Populate();
            }



            if (rptVersions.Rows.Count <= 0)
                return;
            rptVersions.FocusedRow = rptVersions.Rows.get_Row(0);
            rptVersions.FocusedRow.Selected = true;
            rptVersions.FocusedRow.EnsureVisible();

        }
        /// <summary>
        /// Shows the column list; Next is disabled because OK is the only step left.
        /// </summary>
        private void ShowColumnsPage()
        {
            pnlCurves.Visible = false;
            pnlOndates.Visible = false;
            pnlVersions.Visible = false;
            pnlLiveColumns.Visible = true;
            pnlOptions.Visible = false;
            btnPrev.Enabled = true;
            btnNext.Enabled = false;
            btnOk.Enabled = true;
            lblPageTitle.Text = @"Select columns";
            lblPageText.Text = @"Select columns to display for the chosen curve";
        }
        /// <summary>
        /// Shows the combining options for several curves; Next is disabled because OK is the only
        /// step left.
        /// </summary>
        private void ShowOptionsPage()
        {
            pnlCurves.Visible = false;
            pnlOndates.Visible = false;
            pnlVersions.Visible = false;
            pnlLiveColumns.Visible = false;
            pnlOptions.Visible = true;
            btnPrev.Enabled = true;
            btnNext.Enabled = false;
            btnOk.Enabled = true;
            lblPageTitle.Text = @"Provide options";
            lblPageText.Text = @"Provide options for combining data for multiple curves";
        }

        //helpers
        internal string GetStringFromPropertyItems(PropertyItems items)
        {
            // Joins options as name=value pairs each ended by ";", booleans in lower case: sort
            // "g", index "R" and virtual true give "sort=g;index=R;virtual=true;".
            var optionStr = string.Empty;
            return items.Count == 0 ? optionStr 
                : items.Aggregate(optionStr, (current, item) => current + (item.Name + "=" +
                                                                           (item.Type == BaseType.Boolean ? item.ValueAsBoolean.ToString().ToLower() : item.Value) + ";"));
        }

        private string GetCurveInfoUri(string uri)
        {
            string[] tokens = uri.Split(new string[] { @"/" }, StringSplitOptions.None);
            if (tokens.Length > 3)
                return "curve://" + tokens[2] + "/" + tokens[3];
            return uri;
        }
        private string GetCurveProfileUri(string uri)
        {
            string[] tokens = uri.Split(new string[] { @"/" }, StringSplitOptions.None);
            if (tokens.Length > 4)
                return "curve://" + tokens[2] + "/" + tokens[3] + "/" + tokens[4];
            return uri;
        }

        #endregion

        #region Other EventHandlers
        /// <summary>
        /// Each keystroke restarts the timer, so only a number left in place for a full second
        /// triggers a page change.
        /// </summary>
        private void tbPageNum_TextChanged(object sender, EventArgs e)
        {
            _Timer.Stop();
            _Timer.Start();
        }
        /// <summary>
        /// Gives the dated uri of the single selected curve, or null when not exactly one curve is
        /// selected or its profile has no ondates.
        /// </summary>
        private string GetOndateUri()
        {
            string base_uri = null;
            if (_Uris.Count != 1)
                return base_uri;
            var uri2 = new CurveUri(_Uris[0]);
            if (uri2.HasOnDate)
            {
                base_uri = uri2.ToString();
            }
            else
            {
                var curveUri = uri2.ToString();
                // An undated uri may end in "/L"; removing it gives the profile key for the ondate
                // cache.
                if (curveUri.EndsWith("/L"))
                {
                    curveUri = curveUri.Substring(0, curveUri.Length - 2);
                }
                if (_CurveOnDates[curveUri].Count == 0)
                    return base_uri;

                // Index 0 is the newest ondate, given the descending order set in ShowOndatesPage.
                base_uri = curveUri + "/" + _CurveOnDates[curveUri][0].ToString("dd-MM-yyyy");

            }
            return base_uri;
        }
       


        /// <summary>
        /// Stops the timer so it fires once per pause; ignores text that is not numeric; saves the
        /// current rows' checks, then jumps to the typed page.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            _Timer.Stop();
            if(!tsTxtBox.Text.IsNumeric())
                return;
            SaveCurrentPage();
            _CurrentUrisPage = Convert.ToInt32(tsTxtBox.Text);
            Paging(_CurrentUrisPage);
        }
        #endregion
    }
}
