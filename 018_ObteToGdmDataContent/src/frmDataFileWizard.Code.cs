/*
 * Drives a paged wizard that creates or edits a data content file, a subscription or an output
 * file. A kind's radio button lists the existing items of that kind, resets the edit check box and
 * sets _Pages from PagesOf; ShowPage then walks those pages with _Page as the cursor. Leaving page
 * 0 calls CheckSecuritySettings, staying put on Abort, and when editing loads the chosen item into
 * the shared fields and pages. Finish builds the item of the same kind from the pages into the
 * loaded object or a new one, saves it, and closes only when the save succeeds. Handlers on the
 * later pages keep collector properties, XSL parameters, dates, ranges and the ticked
 * subscriptions of an output file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using XtremePropertyGrid;
using XtremeReportControl;

namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// The data file wizard's state, pages and handlers (its build/update/populate steps stand in
    /// frmDataFileWizard.cs). The first page picks what to make or change: a data (content) file,
    /// a subscription or an output file, new or an existing one; the pages of that kind follow;
    /// Finish builds the item from the pages and creates or updates it through the manager.
    /// </summary>
    internal partial class frmDataFileWizard
    {
        /// <summary>
        /// Source of the lists offered in the combo boxes, of the date and range dialogs, and of
        /// the collections that existing items are looked up in.
        /// </summary>
        private readonly DataContentManager _Manager;
        /// <summary>
        /// The kind radio button last checked; LoadChosen and btnFinish_Click branch on it, so it
        /// has to agree with _Pages.
        /// </summary>
        private RadioButton _Option;
        /// <summary>
        /// The loaded item, one field per kind; null means Finish builds a new one. Only the field
        /// of the current kind is used, and cmbDataFile_SelectedIndexChanged clears them all.
        /// </summary>
        private DataContentFile _DataFile;
        private DataSubscription _DataSubscription;
        private DataOutputFile _DataOutputFile;
        private DataOutputFileInfo _DataOutputFileInfo;
        /// <summary>
        /// Refilled by the build steps on each Finish; it is cleared before they run and again when
        /// the form closes.
        /// </summary>
        private readonly PropertyItems _DataFileProps = new PropertyItems();
        private readonly StringBuilder _XslParams = new StringBuilder();
        /// <summary>
        /// The Parameters category of the XSL property grid, made on load; it is null until then,
        /// which is why the transform handler checks for null.
        /// </summary>
        private PropertyGridItem _Item;
        /// <summary>
        /// Pages of the current kind in order; replaced whenever the kind changes.
        /// </summary>
        private Panel[] _Pages;
        /// <summary>
        /// Index into _Pages of the page on show.
        /// </summary>
        private int _Page;

        /// <summary>Subscription rows carry this icon in column 1 when ticked (UpdateDataOutputFile reads it).</summary>
        internal const int Ticked = 0x6A6, Unticked = 0x6A7;

        public frmDataFileWizard(DataContentManager manager)
        {
            InitializeComponent();
            _Manager = manager;
        }

        /// <summary>The pages of each kind, after the first one.</summary>
        internal Panel[] PagesOf(RadioButton option)
        {
            // Subscriptions get three pages, output files four, and anything else, the data file
            // kind, six; these lengths decide where ShowPage disables Next.
            if (option == rbSubscription)
                return new[] { pnlFileProperties, pnlSubscription, pnlSubscriptionProperty };
            if (option == rbDataOutputFile)
                return new[] { pnlFileProperties, pnlOutputFile, pnlSubscriptionProperty, pnlFileSubscription };
            return new[] { pnlFileProperties, pnlDataFile, pnlDownload, pnlInputTransform, pnlGdmxTransforms, pnlSaveContent };
        }

        /// <summary>
        /// Only panels of the current kind are toggled. Back works from page 1, Next stops at the
        /// last page, and Finish is allowed anywhere past page 0; for example, the output file kind
        /// has four pages, so on page 3 Next is off while Back and Finish are on.
        /// </summary>
        internal void ShowPage(int page)
        {
            _Page = page;
            for (int i = 0; i < _Pages.Length; i++)
                _Pages[i].Visible = i == page;
            btnBack.Enabled = page > 0;
            btnNext.Enabled = page < _Pages.Length - 1;
            btnFinish.Enabled = page > 0;
        }

        /// <summary>
        /// Fills every picker before any kind is chosen, so the pages are ready whichever kind
        /// comes next.
        /// </summary>
        private void frmDataFileWizard_Load(object sender, EventArgs e)
        {
            foreach (var content in _Manager.Types.DataSuppliers.GetContents())
                cmbContent.Items.Add(new ItemData(content.Name, content.Id));
            foreach (var file in _Manager.Types.DataSuppliers.GetContentFiles())
                cmbOutFileContentUri.Items.Add(new ItemData(file.Name, file.Id));
            foreach (var transform in _Manager.Types.TransformTypes)
                cmbOutFileTransformUri.Items.Add(new ItemData(transform.Name, transform.Id));
            // The file type combos hold enum names as text; cmbOutFileType_SelectedIndexChanged
            // compares that text with FileType.Xml's name.
            foreach (var type in Enum.GetNames(typeof(FileType)))
            {
                cmbOutFileType.Items.Add(type);
                cmbFileType.Items.Add(type);
            }
            // Kept in _Item so that a change of transform can empty the parameters under it.
            _Item = pgXslParam.AddCategory("Parameters");
            // Setting Checked raises no event when the button is already checked, so the handler
            // is also called directly to set up the data file kind and its pages.
            rbDataFile.Checked = true;
            rbDataFile_CheckedChanged(rbDataFile, EventArgs.Empty);
        }

        /// <summary>
        /// A kind was picked: its existing items are offered for change (the check box enabled
        /// when there are some), and its pages follow the first.
        /// </summary>
        private void rbDataFile_CheckedChanged(object sender, EventArgs e)
        {
            var option = (RadioButton)sender;
            // Both the button being unchecked and the one being checked raise the event; only the
            // checked one acts.
            if (!option.Checked)
                return;
            _Option = option;
            // The list is rebuilt for the kind; the ids it stores are looked up in the matching
            // collection by LoadChosen.
            cmbDataFile.Items.Clear();
            if (option == rbSubscription)
                foreach (var s in _Manager.Types.DataSubscriptions)
                    cmbDataFile.Items.Add(new ItemData(s.Name, s.Id));
            else if (option == rbDataOutputFile)
                foreach (var f in _Manager.Types.DataOutputFiles)
                    cmbDataFile.Items.Add(new ItemData(f.Name, f.Id));
            else
                foreach (var f in _Manager.Types.DataSuppliers.GetContentFiles())
                    cmbDataFile.Items.Add(new ItemData(f.Name, f.Id));
            // With items, the first is preselected; with none, editing is not offered.
            if (cmbDataFile.Items.Count > 0)
                cmbDataFile.SelectedIndex = 0;
            chkBox.Enabled = cmbDataFile.Items.Count > 0;
            // A new kind always starts in create mode, with the item list locked until the box is
            // ticked.
            chkBox.Checked = false;
            cmbDataFile.Enabled = false;
            _Pages = PagesOf(option);
            ShowPage(0);
        }

        private void chkBox_CheckedChanged(object sender, EventArgs e)
        {
            cmbDataFile.Enabled = chkBox.Checked;
        }

        /// <summary>Another existing item (or none) is chosen: what was loaded is dropped.</summary>
        private void cmbDataFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Dropping the loaded object means LoadChosen must fetch the new choice; without a
            // load, Finish builds a new item instead of overwriting the old one.
            _DataFile = null;
            _DataSubscription = null;
            _DataOutputFile = null;
            _DataOutputFileInfo = null;
        }

        /// <summary>
        /// Leaving the first page checks the rights (a refused step stays) and loads the existing
        /// item chosen, filling its pages.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Only the first page checks rights and loads; later pages just step forward.
            if (_Page == 0)
            {
                // An Abort result keeps the wizard on the first page.
                if (CheckSecuritySettings() == DialogResult.Abort)
                    return;
                LoadChosen();
            }
            ShowPage(_Page + 1);
        }

        internal void LoadChosen()
        {
            // Without the edit box ticked nothing is loaded, and the fields keep what they hold.
            if (!chkBox.Checked)
                return;
            if (_Option == rbSubscription)
            {
                _DataSubscription = _Manager.Types.DataSubscriptions.Find(cmbDataFile.GetSelData<int>());
                PopulateSubscriptionInfo();
            }
            else if (_Option == rbDataOutputFile)
            {
                // The output file is found as an info entry. The subscription rows are built
                // first, all unticked, and PopulateSubscriptions runs only when an output file was
                // obtained, since ticking needs those rows.
                _DataOutputFileInfo = _Manager.Types.DataOutputFiles.Find(cmbDataFile.GetSelData<int>());
                GetDataOutputFile();
                PopulateOutputFileInfo();
                PopulateSubscriptionRows();
                if (_DataOutputFile != null)
                    PopulateSubscriptions();
            }
            else
            {
                GetDataContentFile();
                PopulateFileInfo();
            }
        }

        /// <summary>
        /// Lists every subscription, unticked, with the subscription itself in the row's Tag;
        /// column 1 holds the tick icon.
        /// </summary>
        private void PopulateSubscriptionRows()
        {
            rptSubscriptions.Records.DeleteAll();
            foreach (var s in _Manager.Types.DataSubscriptions)
            {
                var rc = rptSubscriptions.Records.Add();
                rc.AddItem(s.Name);
                rc.AddItem(string.Empty).Icon = Unticked;
                rc.Tag = s;
            }
            rptSubscriptions.Populate();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (_Page > 0)
                ShowPage(_Page - 1);
        }

        /// <summary>Builds the item of the chosen kind from the pages and saves it; closes on success.</summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Each branch builds into the loaded object or a new one and then saves; on failure
            // the wizard stays open with its fields intact.
            bool saved;
            if (_Option == rbSubscription)
            {
                BuildSubscription();
                saved = UpdateSubscription();
            }
            else if (_Option == rbDataOutputFile)
            {
                BuildOutputFile();
                saved = UpdateDataOutputFile();
            }
            else
            {
                BuildDataFile();
                saved = UpdateDataFile();
            }
            if (!saved)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>The data file from its page, and its properties from the later pages.</summary>
        internal void BuildDataFile()
        {
            // A new file takes its code only here; an existing file keeps its code, while every
            // other field below is overwritten from the pages.
            if (_DataFile == null)
                _DataFile = new DataContentFile { Code = txtCode.Text.Trim() };
            _DataFile.Name = txtName.Text.Trim();
            _DataFile.Details = txtDetails.Text;
            _DataFile.DeliveryCal = txtCalendar.Text;
            // Times are stored as minutes since midnight, with seconds dropped: 09:30:45 gives
            // 570.
            _DataFile.StartTime = (int)dateTimePicker1.Value.TimeOfDay.TotalMinutes;
            _DataFile.EndTime = (int)dateTimePicker2.Value.TimeOfDay.TotalMinutes;
            // The control values are cast to int, dropping any fraction: 12.7 becomes 12.
            _DataFile.MaxFileSize = (int)txtMaxFileSize.Value;
            _DataFile.MinFileSize = (int)txtMinFileSize.Value;
            _DataFile.MaxModelCount = (int)txtMaxModelCount.Value;
            _DataFile.MinModelCount = (int)txtMinModelCount.Value;
            _DataFile.MaxProfileCount = (int)txtMaxProfileCount.Value;
            _DataFile.MinProfileCount = (int)txtMinProfileCount.Value;
            _DataFile.IndexDate = txtDateIndex.Text;
            _DataFile.AsOfDate = dtpAsofDate.Value;
            _DataFile.IsMultipleLoad = chkMultipleLoads.Checked;
            _DataFile.IsEnabled = chkEnabled.Checked;
            // With no content chosen, the file keeps its current ContentId.
            if (cmbContent.SelectedItem != null)
                _DataFile.ContentId = cmbContent.GetSelData<int>();

            // Emptied first so the build steps start from nothing; a second Finish after a failed
            // save would otherwise stack up properties and XSL parameters.
            _DataFileProps.Clear();
            _XslParams.Clear();
            BuildDownloadInfo();
            BuildPreTransformInfo();
            BuildTransformInfo();
            BuildSchedulingInfo();
        }

        #region Collector properties

        private void cmbCollector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Another collector class: the properties given for the last one no longer apply.
            rptCollectorProperty.Records.DeleteAll();
            rptCollectorProperty.Populate();
        }

        private void cmbName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the value already stored for a typed name, or empties the value box for a name
            // not yet added.
            var row = FindCollectorRecord(cmbName.Text);
            cmbValue.Text = row == null ? string.Empty : Convert.ToString(((PropertyItem)row.Tag).Value);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            cmbName.Text = string.Empty;
            cmbValue.Text = string.Empty;
            cmbName.Select();
        }

        /// <summary>Adds the name/value as a collector property, or changes the value of that name.</summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var name = cmbName.Text.Trim();
            // A blank name adds nothing.
            if (name.Length == 0)
                return;
            // Values are always stored with the String base type.
            var item = new PropertyItem(name, BaseType.String, cmbValue.Text);
            // Names match without regard to case. With Host=a stored, adding host=b changes that
            // row to b instead of adding one; the name column keeps Host, while the Tag takes the
            // new item named host.
            var rc = FindCollectorRecord(name);
            if (rc == null)
            {
                rc = rptCollectorProperty.Records.Add();
                rc.AddItem(name);
                rc.AddItem(cmbValue.Text);
            }
            else
                rc[1].Value = cmbValue.Text;
            rc.Tag = item;
            rptCollectorProperty.Populate();
        }

        private ReportRecord FindCollectorRecord(string name)
        {
            // Every record's Tag is a PropertyItem, set by btnAdd_Click.
            return rptCollectorProperty.Records.Cast<ReportRecord>().FirstOrDefault(rc => string.Compare(((PropertyItem)rc.Tag).Name, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The selected records are copied to a list first, because removing records changes
            // the selection being walked.
            foreach (var rc in rptCollectorProperty.SelectedRows.Cast<ReportRow>().Select(rw => rw.Record).ToList())
                rptCollectorProperty.Records.RemoveAt(rc.Index);
            rptCollectorProperty.Populate();
        }

        private void rptCollectorProperty_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            // Puts the row's name and value in the boxes so Add can change it.
            var item = (PropertyItem)e.row.Record.Tag;
            cmbName.Text = item.Name;
            cmbValue.Text = Convert.ToString(item.Value);
        }

        private void rptCollectorProperty_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            // The Delete key does the same as the Remove button.
            if (e.keyCode == (short)Keys.Delete)
                btnRemove_Click(sender, EventArgs.Empty);
        }

        #endregion

        #region Transforms and dates

        private void cmbXslName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The parameters belong to the transform chosen before.
            _Item?.Childs.Clear();
        }

        private void pgXslParam_SelectionChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_SelectionChangedEvent e)
        {
        }

        /// <summary>A date parameter's button picks the date.</summary>
        private void pgXslParam_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            // The picker starts from the parameter's current value; only OK writes the new one
            // back.
            if (_Manager.Dialogs.ShowPickDateTime(new DateTimeCriteria(e.button.Item.Value), DateTimePart.DateTime) == DialogResult.OK)
                e.button.Item.Value = _Manager.Dialogs.SelStartDate;
        }

        private void btnDate_Click(object sender, EventArgs e)
        {
            if (_Manager.Dialogs.ShowPickDateTime(new DateTimeCriteria(txtDateIndex.Text), DateTimePart.DateTime) == DialogResult.OK)
                txtDateIndex.Text = _Manager.Dialogs.SelStartDate.ToString();
        }

        private void btnOutFileDate_Click(object sender, EventArgs e)
        {
            if (_Manager.Dialogs.ShowPickDateTime(new DateTimeCriteria(dtpOutFileAsofDate.Value), DateTimePart.DateTime) == DialogResult.OK)
                dtpOutFileAsofDate.Value = _Manager.Dialogs.SelStartDate;
        }

        private void btnOutFileRange_Click(object sender, EventArgs e)
        {
            // Only OK replaces the text, using the picked range's original URI.
            if (_Manager.Dialogs.ShowSelectRange(txtOutFileRangeUri.Text, RangeKind.Series, this) == DialogResult.OK)
                txtOutFileRangeUri.Text = _Manager.Dialogs.SelRangeUri.GetOriginalUri();
        }

        /// <summary>An output file is transformed unless it is written as XML.</summary>
        private void cmbOutFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares by enum name, since the combo holds names: choosing Xml disables the
            // transform choice, and any other type enables it.
            cmbOutFileTransformUri.Enabled = cmbOutFileType.Text != FileType.Xml.ToString();
        }

        #endregion

        #region Subscriptions of an output file

        /// <summary>Space ticks or unticks the selected subscriptions.</summary>
        private void rptSubscriptions_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            // Only Space toggles; each selected row flips on its own, so a mixed selection stays
            // mixed.
            if (e.keyCode != (short)Keys.Space)
                return;
            foreach (ReportRow rw in rptSubscriptions.SelectedRows)
                Toggle(rw.Record);
            rptSubscriptions.Populate();
        }

        private void rptSubscriptions_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            var hit = rptSubscriptions.HitTest(e.x, e.y);
            // Clicks outside a row, or off column 1 (the tick column), are ignored.
            if (hit?.Row == null || hit.Column == null || hit.Column.ItemIndex != 1)
                return;
            Toggle(hit.Row.Record);
            // Populate redraws the report so the new icon shows.
            rptSubscriptions.Populate();
        }

        internal static void Toggle(ReportRecord rc)
        {
            // The icon itself is the tick state; any icon other than Ticked becomes Ticked.
            rc[1].Icon = rc[1].Icon == Ticked ? Unticked : Ticked;
        }

        #endregion

        private void txtDetails_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.LinkText);
        }

        /// <summary>
        /// Selecting all the text on entry means typing replaces it.
        /// </summary>
        private void txtCode_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void frmDataFileWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Drops the collected properties once the form is closed.
            _DataFileProps.Clear();
        }
    }
}
