/*
 * Runs a three-page import wizard. Page 0 picks an import format and source files, or a saved job
 * file. Page 1 lists the items found in a tree report so they can be checked. Page 2 collects the
 * destination server, timeout, error handling and format parameters. _Step decides which of three
 * panels is visible, and Next validates the current page before moving on. An ImportUIHandler
 * built on page 0 owns the report contents and supplies the checked URIs that later pages use.
 * Finish packs everything into an ImportTask and passes it to the manager's callback; unless the
 * callback cancels or handles it, the task goes into the manager's SelImport and the form closes
 * with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using XtremeReportControl;

namespace ObteTo.Gdm.Transforms
{
    /// <summary>
    /// The wizard form. The three page panels share one location and size, so the page shown
    /// depends only on which panel is visible.
    /// </summary>
    internal class frmImportWiz : Form
    {
        // The transition report format is not a member of 013's TransformFormat (no server format
        // carries that name); this value matches no real format.
        private const TransformFormat MemTransitionReport = (TransformFormat)(-1);

        /// <summary>
        /// The manager that supplies dialogs, the default server, policy checks and the callback,
        /// and that receives the finished task in SelImport.
        /// </summary>
        private readonly TransformManager _MngRef;
        /// <summary>
        /// Taken once in the constructor. When it is null, Finish skips the callback and stores the
        /// task directly.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// The task passed in by the caller, or null. Load uses it to preselect the format, source,
        /// server and overrides; the wizard never changes it.
        /// </summary>
        private readonly ImportTask _Task;

        /// <summary>
        /// The format parameters shown on page 2. IsImportSet replaces them with a clone of the
        /// handler's defaults, and IsOptionsSet clones them into the task it builds.
        /// </summary>
        private PropertyItems _Parameters;
        /// <summary>
        /// Null until page 0 is first accepted. It is rebuilt when the format or source path
        /// changes, so report handlers that run earlier use null-conditional calls.
        /// </summary>
        private ImportUIHandler _Handler;
        /// <summary>
        /// The job read from a .gdmij file. Its InputFile is used instead of the source box when no
        /// format is selected.
        /// </summary>
        private ImportTask _Job;
        /// <summary>
        /// Guards toolbar commands and the list double-click against re-entry while a long handler
        /// call is running.
        /// </summary>
        private Boolean _IsBusy;
        /// <summary>
        /// The current page: 0 is format and source, 1 is item selection, 2 is options.
        /// btnNext_Click, btnBack_Click and SetPageInfo all switch on it.
        /// </summary>
        private Int32 _Step;

        private IContainer components;
        internal Panel pnlBanner;
        internal Label lblPageText;
        internal Label lblPageTitle;
        internal PictureBox pbWizard;
        internal Separator Separator1;
        internal Separator Separator2;
        internal Panel pnlMain;
        internal Panel pnlData;
        internal Panel pnlOptions;
        internal ToolStrip tsDataCmds;
        internal ToolStripSeparator tbSep2;
        internal ToolStripSeparator tbSep3;
        internal Label Label2;
        internal Label Label4;
        internal Label lblInteractiveInfo;
        internal Label Label6;
        internal Label lblSaveInfo;
        internal PictureBox pbServer;
        internal PictureBox pbOptions;
        internal PictureBox pbSaveImport;
        internal NumericUpDown udTimeout;
        internal ToolStripButton tbExpand;
        internal ToolStripButton tbSelRules;
        internal ToolStripButton tbCollapse;
        internal ToolStripButton tbCheck;
        internal ToolStripButton tbUncheck;
        internal AxReportControl rptItems;
        internal CheckBox chkInteractive;
        internal CheckBox chkIgnoreErrors;
        internal Button btnBrowse;
        internal Button btnSaveImport;
        internal Button btnBack;
        internal Button btnCancel;
        internal Button btnNext;
        internal Button btnServer;
        internal TextBox txtSource;
        internal ComboBox cmbServer;
        internal TextBox txtFilter;
        internal PictureBox pbClearFilter;
        private ImportExportList lstFormat;
        private ImportExportParams lstParams;
        private Panel pnlCmds;
        private ToolStripLabel toolStripLabel1;

        /// <summary>
        /// Each step moves forward only if its check passes, and a failed check leaves the page and
        /// _Step unchanged. At step 1 the button text becomes Finish, because the next click builds
        /// and submits the task.
        /// </summary>
        private void btnNext_Click(Object sender, EventArgs e)
        {
            switch (_Step)
            {
                case 0:
                    if (IsImportSet())
                    {
                        pnlData.Visible = true;
                        pnlMain.Visible = false;
                        _Step = 1;
                        SetPageInfo();
                        btnBack.Enabled = true;
                    }
                    break;
                case 1:
                    if (IsDataSet())
                    {
                        pnlOptions.Visible = true;
                        pnlData.Visible = false;
                        _Step = 2;
                        SetPageInfo();
                        btnNext.Text = "&Finish";
                    }
                    break;
                case 2:
                    if (IsOptionsSet(out ImportTask task))
                    {
                        // The callback may veto the import by setting Cancel, which keeps the
                        // wizard open on page 2. It may take over the import by setting Handled,
                        // which closes the form with DialogResult.None and leaves SelImport unset.
                        if (_Callback != null)
                        {
                            var ea = new DialogActionEventArgs(DialogAction.Import, task);
                            _Callback(this, ea);
                            if (ea.Cancel)
                                return;
                            if (ea.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                break;
                            }
                        }
                        // Reached when there is no callback, or when it neither cancels nor
                        // handles. The caller reads SelImport after an OK result.
                        _MngRef.SelImport = task;
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// Reverses btnNext_Click one page at a time. Returning to step 1 restores the Next label
        /// that was replaced by Finish.
        /// </summary>
        private void btnBack_Click(Object sender, EventArgs e)
        {
            switch (_Step)
            {
                case 1:
                    pnlMain.Visible = true;
                    pnlData.Visible = false;
                    // A loaded job shows its data file in the source box, so the job path is put back.
                    if (lstFormat.SelectedItem == TransformFormat.None && txtSource.Tag != null)
                        txtSource.Text = Convert.ToString(txtSource.Tag);
                    _Step = 0;
                    SetPageInfo();
                    btnBack.Enabled = false;
                    break;  // import tab
                case 2:
                    pnlData.Visible = true;
                    pnlOptions.Visible = false;
                    _Step = 1;
                    SetPageInfo();
                    btnNext.Text = "&Next >";
                    break;  // data tab
            }
        }

        /// <summary>
        /// Builds the final task from the current form state; Finish and Save both call it. It
        /// returns false without a task when no server is selected. Otherwise it lets the format
        /// handler copy its settings into the task and returns that handler's Validate result, so a
        /// task can exist even when the method returns false.
        /// </summary>
        private Boolean IsOptionsSet(out ImportTask task)
        {
            task = null;
            if (cmbServer.SelectedItem == null)
            {
                TaskDialog.Show(ResModule.LoadResString(189), TaskDialogIcon.Information, TaskDialogButton.OK);
                cmbServer.Select();
                return false;
            }
            using (new WaitCursor())
            {
                // The URIs are the ones checked on page 1. In job-file mode the source box may
                // have been restored to the job path by Back, so the input file comes from _Job
                // instead.
                task = new ImportTask(_Handler.Format, _Handler.FormatHandler)
                {
                    Uris = new StringCollection(_Handler.GetSelUris()),
                    Server = cmbServer.GetSelTag<ServerUri>(),
                    Parameters = _Parameters?.Clone(),
                    Interactive = chkInteractive.Checked,
                    IgnoreErrors = chkIgnoreErrors.Checked,
                    InputFile = lstFormat.SelectedItem == TransformFormat.None ? _Job.InputFile : txtSource.Text
                };
                // The up-down control holds seconds and the server timeout is in milliseconds; for
                // example, 120 becomes 120000.
                task.Server.Timeout = Convert.ToInt32(udTimeout.Value) * 1000;
                task.ResolveFiles();
            }
            _Handler.FormatHandler.SetParameters(task);
            return _Handler.FormatHandler.Validate(task);
        }

        /// <summary>
        /// Requires at least one checked URI. For the transition-report format the server controls
        /// are disabled and no policy check is made.
        /// </summary>
        private Boolean IsDataSet()
        {
            String[] uris = _Handler.GetSelUris().ToArray();
            if (uris.Length == 0)
            {
                TaskDialog.Show(ResModule.LoadResString(188), TaskDialogIcon.Information, TaskDialogButton.OK);
                rptItems.Select();
                return false;
            }
            if (_Handler.Format == MemTransitionReport)
            {
                cmbServer.Enabled = false;
                btnServer.Enabled = false;
                return true;
            }
            cmbServer.Enabled = true;
            btnServer.Enabled = true;
            // Policy may refuse the whole set. On Yes the allowed URIs come back in saved and are
            // re-marked in the report, but the method still returns false so the user can review
            // the reduced selection before pressing Next again.
            if (_MngRef.PolicyControl.CanImport(uris))
                return true;
            ErrorDialog.Show(GenericError.ImportDenied);
            if (TaskDialog.Show(ResModule.LoadResString(195), TaskDialogIcon.Question,
                TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes)
            {
                WaitCursor.Show();
                var saved = new StringCollection();
                _MngRef.PolicyControl.FilterImportUris(uris, ref saved);
                _Handler.SetCheckIcon(saved, 1703);
            }
            rptItems.Select();
            return false;
        }

        /// <summary>
        /// Validates page 0 and loads the report. In format mode the source box holds data files;
        /// in job mode (TransformFormat.None) it holds a .gdmij job whose XML supplies the format,
        /// input file, server and flags.
        /// </summary>
        private Boolean IsImportSet()
        {
            var updated = false;

            if (String.IsNullOrEmpty(Strings.Trim(txtSource.Text)))
            {
                TaskDialog.Show(ResModule.LoadResString(186), TaskDialogIcon.Information, TaskDialogButton.OK);
                txtSource.Select();
                return false;
            }

            // txtSource.Tag remembers the last accepted path, compared after trimming and ignoring
            // case. For example, "C:\a.xml" followed by " c:\A.XML " counts as unchanged and keeps
            // the existing report and its checks.
            if (txtSource.Tag == null || String.Compare(Convert.ToString(txtSource.Tag),
                Strings.Trim(txtSource.Text), StringComparison.OrdinalIgnoreCase) != 0)
            {
                txtSource.Tag = Strings.Trim(txtSource.Text);
                updated = true;
            }

            using (new WaitCursor())
            {
                var format = lstFormat.SelectedItem;
                if (format != TransformFormat.None)
                {
                    // The handler is rebuilt when none exists, when the format has changed, or
                    // when the path changed; otherwise returning to page 0 and pressing Next keeps
                    // the user's checks.
                    if ((_Handler == null || _Handler.Format != format) || updated)
                    {
                        var task = new ImportTask(format, ImportExportFormatHandler.GetHandler(format))
                        {
                            InputFile = txtSource.Text
                        };
                        _Handler = new ImportUIHandler(_MngRef, rptItems, format);
                        _Handler.FormatHandler.GetParameters(task);
                        _Handler.Populate(task);
                    }
                }
                else
                {
                    try
                    {
                        // Job mode always rebuilds the handler. If the job names no format,
                        // ResolveFormat is tried before giving up.
                        var job = new ImportTask();
                        job.FromXml(System.IO.File.ReadAllText(txtSource.Text));
                        if (!job.HasFormat)
                            job.ResolveFormat();
                        if (!job.HasFormat)
                        {
                            TaskDialog.Show(ResModule.LoadResString(184), TaskDialogIcon.Critical, TaskDialogButton.OK);
                            txtSource.Select();
                            return false;
                        }
                        if (!ImportExportFormatHandler.HasHandler(job.Format))
                        {
                            TaskDialog.Show(ResModule.LoadResString(252), TaskDialogIcon.Warning, TaskDialogButton.OK);
                            txtSource.Select();
                            return false;
                        }
                        // The source box is switched to the job's data file; btnBack_Click
                        // restores the job path from Tag.
                        if (job.HasInputFile)
                            txtSource.Text = job.InputFile;
                        // A job without a server is given a clone of the manager's current one, so
                        // HasServer is always true below and the job's timeout and server are
                        // applied.
                        if (!job.HasServer)
                            job.Server = _MngRef.ServerUri.Clone();
                        chkInteractive.Checked = job.Interactive;
                        chkIgnoreErrors.Checked = job.IgnoreErrors;
                        if (job.HasServer)
                        {
                            // Milliseconds back to seconds; for example, 120000 becomes 120. The
                            // value is applied only if CanSetValue accepts it, and the designer
                            // bounds the control to 100–10800.
                            var timeout = job.Server.Timeout / 1000;
                            if (udTimeout.CanSetValue(timeout))
                                udTimeout.Value = timeout;
                            // Server items are keyed by lowercased URI. If the job's server is not
                            // registered, the first item is selected instead.
                            cmbServer.SelectByData(Strings.LCase(job.Server.GetServerUri()), true);
                            if (cmbServer.SelectedIndex == -1)
                                cmbServer.SelectedIndex = 0;
                        }
                        _Job = job;
                        _Handler = new ImportUIHandler(_MngRef, rptItems, job.Format);
                        _Handler.FormatHandler.GetParameters(job);
                        _Handler.Populate(job);
                    }
                    catch
                    {
                        TaskDialog.Show(ResModule.LoadResString(184), TaskDialogIcon.Critical, TaskDialogButton.OK);
                        txtSource.Select();
                        return false;
                    }
                }
                // This runs after both modes. _Parameters, which Load may have taken from the
                // passed task, is replaced by a clone of the handler's import parameters before
                // page 2 shows them.
                _Parameters = _Handler.FormatHandler.ImportParameters?.Clone();
                lstParams.InitializeParameters(_Parameters);
            }
            return true;
        }

        /// <summary>
        /// Picks source files for the selected mode. When called from a list double-click, sender
        /// is lstFormat and Next is pressed automatically after a successful pick.
        /// </summary>
        private void btnBrowse_Click(Object sender, EventArgs e)
        {
            _MngRef.Dialogs.ResetCommonDialogs();
            _MngRef.Dialogs.Title = "Open";
            if (lstFormat.SelectedItem != TransformFormat.None)
            {
                _MngRef.Dialogs.Filter = ResModule.LoadResString(183);
                _MngRef.Dialogs.DefaultExt = ".xml";
                _MngRef.Dialogs.FilterIndex = 0;
                if (_MngRef.Dialogs.ShowOpenFile(FileDialogFlags.Explore | FileDialogFlags.FileMustExist |
                    FileDialogFlags.PathMustExist) != DialogResult.OK)
                {
                    return;
                }
                // The .xml entries already in the box and the .xml files just chosen are merged,
                // and entries that no longer exist on disk are removed before Distinct. For
                // example, choosing c.xml and d.txt adds only c.xml.
                var xmlFiles = new StringCollection((txtSource.Text.Split(';').EndingWith(s => s, ".xml", true)
                    .Concat(_MngRef.Dialogs.Filenames.Where(sv => sv.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))))
                    .Where(System.IO.File.Exists).Distinct(true));
                txtSource.Text = xmlFiles.ToString(";");
                var xmlFile = xmlFiles.FirstOrDefault();
                if (String.IsNullOrEmpty(xmlFile))
                    return;
                using (new WaitCursor())
                {
                    try
                    {
                        // The format is detected from the first file and the list selection is
                        // moved to it. If no format is found, or reading throws, the method
                        // returns without auto-advancing.
                        var task = new ImportTask(xmlFile);
                        if (task.Format == TransformFormat.None)
                            return;
                        lstFormat.SelectedItem = task.Format;
                        if (sender.Equals(lstFormat))
                            btnNext.PerformClick();
                    }
                    catch { }
                }
            }
            else
            {
                // Job mode takes a single .gdmij file and does not read it here; IsImportSet
                // parses it when Next is pressed.
                _MngRef.Dialogs.Filter = ResModule.LoadResString(182);
                _MngRef.Dialogs.DefaultExt = ".gdmij";
                _MngRef.Dialogs.FilterIndex = 0;
                if (_MngRef.Dialogs.ShowOpenFile() != DialogResult.OK)
                    return;
                txtSource.Text = _MngRef.Dialogs.Filename;
                if (sender.Equals(lstFormat))
                    btnNext.PerformClick();
            }
        }

        /// <summary>
        /// Runs the same build and validation as Finish, then writes the task as XML. A failed
        /// write shows no message and leaves the wizard open.
        /// </summary>
        private void btnSaveImport_Click(Object sender, EventArgs e)
        {
            if (!IsOptionsSet(out var task))
                return;
            _MngRef.Dialogs.ResetCommonDialogs();
            _MngRef.Dialogs.Title = "Save";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(182);
            _MngRef.Dialogs.DefaultExt = ".gdmij";
            _MngRef.Dialogs.FilterIndex = 0;
            if (_MngRef.Dialogs.ShowSaveFile() != DialogResult.OK)
                return;
            try
            {
                System.IO.File.WriteAllText(_MngRef.Dialogs.Filename, task.ToXml());
                TaskDialog.Show(ResModule.LoadResString(187), TaskDialogIcon.Information, TaskDialogButton.OK);
            }
            catch { }
        }

        /// <summary>
        /// After the registration dialog closes with OK, every registered server is merged into the
        /// combo box. Matches use the lowercased URI held in each item's Data: existing entries
        /// have their URI updated in place, and new ones are added with a "Name (uri)" caption.
        /// </summary>
        private void btnServer_Click(Object sender, EventArgs e)
        {
            if (_MngRef.Dialogs.ShowRegisterServers() != DialogResult.OK)
                return;
            var srv = _MngRef.Dialogs.SelServerUri;
            foreach (var su in _MngRef.Dialogs.GetAllServers().Select(sv => new ServerUri(sv)))
            {
                var uri = cmbServer.Items.Cast<ItemData>().Where(item =>
                    String.Compare(Convert.ToString(item.Data), Strings.LCase(su.GetServerUri()),
                    StringComparison.OrdinalIgnoreCase) == 0).Select(item => (ServerUri)item.Tag).FirstOrDefault();
                if (uri == null)
                    cmbServer.Items.Add(new ItemData(su.Name + " (" + su.GetServerUri() + ")",
                        Strings.LCase(su.GetServerUri()), su));
                else
                    uri.SetUri(su.GetUri());
            }
            if (cmbServer.Items.Count == 0)
                return;
            // The server chosen in the dialog is preferred; if it is not found, the first item is
            // selected. The list is sorted, so the first item is alphabetical, not the previous
            // choice.
            cmbServer.SelectByData(Strings.LCase(srv.GetServerUri()), true);
            if (cmbServer.SelectedIndex == -1)
                cmbServer.SelectedIndex = 0;
        }

        /// <summary>
        /// Shared Click handler for all five toolbar buttons and the keyboard shortcuts; the sender
        /// decides the action.
        /// </summary>
        private void tbExpand_Click(Object sender, EventArgs e)
        {
            if (_IsBusy)
                return;
            _IsBusy = true;
            if (sender.Equals(tbExpand))
                _Handler.Expand();
            else if (sender.Equals(tbCollapse))
                _Handler.Collapse();
            else if (sender.Equals(tbSelRules))
                _Handler.ApplySelectionRules();
            else if (sender.Equals(tbCheck))
                _Handler.CheckSelected();
            else if (sender.Equals(tbUncheck))
                _Handler.UncheckSelected();
            _IsBusy = false;
        }

        private void lstFormat_SelectionChanged(Object sender, EventArgs e)
        {
            btnNext.Enabled = lstFormat.IsSelected;
        }

        private void lstFormat_ItemDoubleClick(Object sender, EventArgs e)
        {
            // Double-clicking a format runs Browse as if from the list, so a successful pick can
            // move straight to page 1.
            if (!lstFormat.IsSelected || _IsBusy)
                return;
            _IsBusy = true;
            btnBrowse_Click(lstFormat, EventArgs.Empty);
            _IsBusy = false;
        }

        private void rptItems_KeyDownEvent(Object sender, _DReportControlEvents_KeyDownEvent e)
        {
            rptItems.SelectRow(e.GetKeyData());
        }

        /// <summary>
        /// Shift with plus or minus triggers Expand or Collapse only while those buttons are
        /// enabled. Any other key, including unhandled Shift combinations, falls through to the
        /// context-menu key check and then to the handler.
        /// </summary>
        private void rptItems_KeyUpEvent(Object sender, _DReportControlEvents_KeyUpEvent e)
        {
            var done = e.IsShiftPressed();
            if (e.IsShiftPressed())
            {
                switch (e.GetKeyCode())
                {
                    case Keys.Oemplus:
                        if (tbExpand.Enabled)
                            tbExpand_Click(tbExpand, EventArgs.Empty);
                        break;
                    case Keys.OemMinus:
                        if (tbCollapse.Enabled)
                            tbExpand_Click(tbCollapse, EventArgs.Empty);
                        break;
                    default:
                        done = false;
                        break;
                }
            }
            // The Apps key opens the same header column menu as a right-click, through
            // rptItems_MouseUpEvent.
            if (done) return;
            // simulate right click: Context Menu Key OK
            if (e.GetKeyData() == Keys.Apps)
            {
                rptItems.SimulateMenuEvent(e, rptItems_MouseUpEvent);
                return;
            }
            // send to handler
            _Handler?.KeyUpEvent(e);
        }

        /// <summary>
        /// Only left-button presses reach the handler, with the hit-test result of the click
        /// position.
        /// </summary>
        private void rptItems_MouseDownEvent(Object sender, _DReportControlEvents_MouseDownEvent e)
        {
            var info = rptItems.HitTest(e.x, e.y);
            if (e.GetMouseButtons() == MouseButtons.Left)
                _Handler?.MouseDownEvent(info);
        }

        /// <summary>
        /// A right-click on the header opens the column chooser. Its SelectionRules option
        /// reapplies the handler's selection rules.
        /// </summary>
        private void rptItems_MouseUpEvent(Object sender, _DReportControlEvents_MouseUpEvent e)
        {
            var info = rptItems.HitTest(e.x, e.y);
            if (e.GetMouseButtons() == MouseButtons.Right && info.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                if (_MngRef.Dialogs.ShowSelectColumns(rptItems, ColumnMenuOption.All)
                    == ColumnMenuOption.SelectionRules)
                {
                    _Handler?.ApplySelectionRules();
                }
            }
        }

        /// <summary>
        /// Rows whose records are partial are filled in by the handler when expanded.
        /// </summary>
        private void rptItems_RowExpanded(object sender, _DReportControlEvents_RowExpandedEvent e)
        {
            if (e.row.Record.IsPartialRecord())
                _Handler?.Expand(e.row);
        }

        /// <summary>
        /// Ignore-errors can be changed only while Interactive is checked; the designer also starts
        /// it disabled.
        /// </summary>
        private void chkInteractive_CheckedChanged(Object sender, EventArgs e)
        {
            chkIgnoreErrors.Enabled = chkInteractive.Checked;
        }

        private void txtSource_GotFocus(Object sender, EventArgs e)
        {
            txtSource.SelectAll();
        }

        /// <summary>
        /// Runs only on page 1, where _Handler exists. Every row is expanded before the filter text
        /// is applied and the report repopulated. While filtered, all checks are cleared; without a
        /// filter the handler recomputes them. The header check state is refreshed either way.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            _Handler.ExpandAll();
            rptItems.FilterText = txtFilter.Text;
            rptItems.Populate();
            if (rptItems.IsFiltered())
                _Handler.UncheckAll();
            else
                _Handler.UpdateChecks();
            _Handler.UpdateCheckHeader();
            // The clear button shows only while the filter box has text; clicking it clears the
            // text, which runs this handler again.
            pbClearFilter.Visible = txtFilter.TextLength > 0;
        }

        private void pbClearFilter_Click(Object sender, EventArgs e)
        {
            txtFilter.Clear();
        }

        /// <summary>
        /// CloseStrip index 0 is the normal image, 1 the hover image and 2 the pressed image.
        /// MouseUp is wired to the MouseLeave handler, so releasing the button restores image 0.
        /// </summary>
        private void pbClearFilter_MouseDown(Object sender, MouseEventArgs e)
        {
            pbClearFilter.Image = ImportExportUIHandler.CloseStrip[2];
        }

        private void pbClearFilter_MouseEnter(Object sender, EventArgs e)
        {
            pbClearFilter.Image = ImportExportUIHandler.CloseStrip[1];
        }

        private void pbClearFilter_MouseLeave(Object sender, EventArgs e)
        {
            pbClearFilter.Image = ImportExportUIHandler.CloseStrip[0];
        }

        private void frmImportWiz_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.ShowHelp("idh_import_wizard");
        }

        /// <summary>
        /// Sets the banner title and text for the current step. It must be called after _Step
        /// changes.
        /// </summary>
        private void SetPageInfo()
        {
            switch (_Step)
            {
                case 0:
                    lblPageTitle.Text = ResModule.LoadResString(128);
                    lblPageText.Text = ResModule.LoadResString(173);
                    break;
                case 1:
                    lblPageTitle.Text = ResModule.LoadResString(129);
                    lblPageText.Text = ResModule.LoadResString(174);
                    break;
                case 2:
                    lblPageTitle.Text = ResModule.LoadResString(130);
                    lblPageText.Text = ResModule.LoadResString(175);
                    break;
            }
        }

        /// <summary>
        /// Restores saved form state and loads settings defaults first, then the passed task's
        /// values override them. The server list is filled before the task's format and source are
        /// applied.
        /// </summary>
        private void frmImportWiz_Load(Object sender, EventArgs e)
        {
            SuspendLayout();

            // transform form
            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);
            pbWizard.BackgroundImage = GlobalResources.LoadGlbResImage(2012, ImageSize.Large);
            pbWizard.Image = GlobalResources.LoadGlbResImage(511, ImageSize.Large);
            pbOptions.Image = GlobalResources.LoadGlbResImage(903, ImageSize.Large);
            pbServer.Image = GlobalResources.LoadGlbResImage(2, ImageSize.Large);
            pbSaveImport.Image = GlobalResources.LoadGlbResImage(532, ImageSize.Large);
            lblInteractiveInfo.Text = ResModule.LoadResString(180);
            lblSaveInfo.Text = ResModule.LoadResString(181);
            // Five characters fit the largest timeout, 10800 seconds.
            udTimeout.SetTextLength(5);

            // report toolbar
            tbExpand.Image = GlobalResources.LoadGlbResImage(1772, ImageSize.Small);
            tbCollapse.Image = GlobalResources.LoadGlbResImage(1770, ImageSize.Small);
            tbSelRules.Image = GlobalResources.LoadGlbResImage(1144, ImageSize.Small);
            tbCheck.Image = GlobalResources.LoadGlbResImage(1767, ImageSize.Small);
            tbUncheck.Image = GlobalResources.LoadGlbResImage(1768, ImageSize.Small);

            // data tab: filter
            pbClearFilter.Location = new Point(txtFilter.Width - 20, 2);
            pbClearFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pbClearFilter.Image = ImportExportUIHandler.CloseStrip[0];
            pbClearFilter.Cursor = Cursors.Arrow;
            WinGlobals.SetCueBanner(txtFilter.Handle, "Type expression to filter results");
            WinGlobals.SetExtendedFlags(txtFilter.Handle, TextBoxStyle.NativeFont | TextBoxStyle.FilterMode, 18, 18);
            txtFilter.Controls.Clear();
            txtFilter.Controls.Add(new PictureBox()
            {
                Name = "pbFilterIcon",
                Left = 0,
                Top = 1,
                Height = 16,
                Width = 16,
                Image = GlobalResources.LoadGlbResImage(1780, ImageSize.Small),
                Cursor = Cursors.Arrow
            });
            txtFilter.Controls.Add(pbClearFilter);

            // import tab
            WinGlobals.SetCueBanner(txtSource, ResModule.LoadResString(254));

            // report view
            rptItems.AllowColumnRemove = false;
            rptItems.AllowColumnReorder = false;
            rptItems.SortRecordChildren = true;
            rptItems.PaintManager.TreeIndent = 10;
            rptItems.Icons = ResourceManager.ReportIcons;
            GdmExtensions.Add(rptItems.Columns, 0, "Icon", 1700, "Icon", ReportColumnOption.Default & ~ReportColumnOption.AutoSelect);
            GdmExtensions.Add(rptItems.Columns, 1, "Check", 1703, "Check/uncheck", ReportColumnOption.Default & ~ReportColumnOption.Dragable);
            GdmExtensions.Add(rptItems.Columns, 2, "Uri", 100, ReportColumnOption.Default & ~ReportColumnOption.AutoSelect);
            GdmExtensions.Add(rptItems.Columns, 3, "Details", 100, ReportColumnOption.Default & ~ReportColumnOption.Sortable);

            // others
            lstParams.Initialize(_MngRef);
            chkInteractive.Checked = SettingsManager.GetValueAsBoolean("ImportInteractive");
            chkIgnoreErrors.Checked = SettingsManager.GetValueAsBoolean("ImportIgnoreErrors");
            udTimeout.SetValue(SettingsManager.GetValueAsInteger("ImportTimeout"));
            btnServer.Visible = !GroupPolicies.DisableServerRegistrations;

            ResumeLayout();

            // select action and populate format list
            if (_Task != null && _Task.Format == MemTransitionReport)
            {
                lstFormat.ShowFormats(new[] { MemTransitionReport }, TaskAction.Import);
                lstFormat.SelectedItem = MemTransitionReport;
            }
            else
            {
                lstFormat.ShowFormats(TaskAction.Import);
            }

            // populate server list and timeout; select current server
            // also, overriding settings and uri-data with task
            ServerUri current = (_Task?.Server ?? _MngRef.ServerUri).Clone();
            var items = new System.Collections.Generic.List<ItemData>(20);
            cmbServer.Items.Clear();
            if (GroupPolicies.HideServerUrls)
            {
                items.Add(new ItemData(current.Name, Strings.LCase(current.GetServerUri()), current));
                items.AddRange(_MngRef.Dialogs.GetAllServers().Select(uri => new ServerUri(uri))
                    .Where(uri => String.Compare(current.GetServerUri(), uri.GetServerUri(), StringComparison.OrdinalIgnoreCase) != 0)
                    .Select(uri => new ItemData(uri.Name, Strings.LCase(uri.GetServerUri()), uri)));
            }
            else
            {
                items.Add(new ItemData(current.Name + " (" + current.GetServerUri() + ")",
                    Strings.LCase(current.GetServerUri()), current));
                items.AddRange(_MngRef.Dialogs.GetAllServers().Select(uri => new ServerUri(uri))
                    .Where(uri => String.Compare(current.GetServerUri(), uri.GetServerUri(), StringComparison.OrdinalIgnoreCase) != 0)
                    .Select(uri => new ItemData(uri.Name + " (" + uri.GetServerUri() + ")",
                    Strings.LCase(uri.GetServerUri()), uri)));
            }
            if (items.Count > 0)
            {
                cmbServer.Items.AddRange(items.ToArray());
                // cmbServer is sorted, so the current server is found again by its lowercased URI;
                // if it is missing, the first item is selected.
                cmbServer.SelectByData(Strings.LCase(current.GetServerUri()), true);
                if (cmbServer.SelectedIndex == -1)
                    cmbServer.SelectedIndex = 0;
            }

            // initialize data
            if (_Task != null)
            {
                // Preselects the format and source so page 0 starts filled in. Override lets the
                // task's interactive, ignore-errors and timeout values replace the saved settings,
                // with the timeout converted from milliseconds to seconds as in IsImportSet.
                lstFormat.SelectedItem = _Task.Format;
                txtSource.Text = _Task.InputFile;
                if (_Task.Override)
                {
                    chkInteractive.Checked = _Task.Interactive;
                    chkIgnoreErrors.Checked = _Task.IgnoreErrors;
                    if (_Task.HasServer)
                    {
                        var timeout = _Task.Server.Timeout / 1000;
                        if (udTimeout.CanSetValue(timeout))
                            udTimeout.Value = timeout;
                    }
                }
                // IsImportSet overwrites these parameters with the handler's own when page 0 is
                // accepted.
                _Parameters = _Task.Parameters?.Clone();
            }
            SetPageInfo();
        }

        /// <summary>
        /// Saves the form state restored in Load, whatever the close reason.
        /// </summary>
        private void frmImportWiz_FormClosing(Object sender, FormClosingEventArgs e)
        {
            SettingsManager.SaveState(this);
        }

        private void frmImportWiz_FormClosed(Object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the owning window, if there is one.
            Owner?.Activate();
        }

        /// <summary>
        /// manager must not be null, since its callback is acquired here. task may be null for a
        /// blank wizard.
        /// </summary>
        public frmImportWiz(TransformManager manager, ImportTask task)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Task = task;
        }

        protected override void Dispose(Boolean disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer layout. pnlMain, pnlData and pnlOptions all sit at (0,60) with the same size,
        /// and only pnlMain starts visible. Back starts disabled, and the timeout control is
        /// bounded from 100 to 10800 seconds with a start value of 100. All toolbar buttons share
        /// tbExpand_Click, and pbClearFilter's MouseUp reuses the MouseLeave handler.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmImportWiz));
            tbSep3 = new ToolStripSeparator();
            pnlBanner = new Panel();
            lblPageText = new Label();
            lblPageTitle = new Label();
            pbWizard = new PictureBox();
            Separator1 = new Separator();
            tbCheck = new ToolStripButton();
            tbSelRules = new ToolStripButton();
            pnlOptions = new Panel();
            lstParams = new ImportExportParams();
            cmbServer = new ComboBox();
            pbServer = new PictureBox();
            btnServer = new Button();
            Label2 = new Label();
            btnSaveImport = new Button();
            lblSaveInfo = new Label();
            pbSaveImport = new PictureBox();
            pbOptions = new PictureBox();
            Label6 = new Label();
            lblInteractiveInfo = new Label();
            Label4 = new Label();
            udTimeout = new NumericUpDown();
            chkIgnoreErrors = new CheckBox();
            chkInteractive = new CheckBox();
            tbUncheck = new ToolStripButton();
            tbSep2 = new ToolStripSeparator();
            tbCollapse = new ToolStripButton();
            tbExpand = new ToolStripButton();
            tsDataCmds = new ToolStrip();
            toolStripLabel1 = new ToolStripLabel();
            btnCancel = new Button();
            btnBack = new Button();
            btnNext = new Button();
            Separator2 = new Separator();
            pnlData = new Panel();
            rptItems = new AxReportControl();
            pbClearFilter = new PictureBox();
            txtFilter = new TextBox();
            pnlCmds = new Panel();
            pnlMain = new Panel();
            lstFormat = new ImportExportList();
            btnBrowse = new Button();
            txtSource = new TextBox();
            pnlBanner.SuspendLayout();
            ((ISupportInitialize)pbWizard).BeginInit();
            pnlOptions.SuspendLayout();
            ((ISupportInitialize)pbServer).BeginInit();
            ((ISupportInitialize)pbSaveImport).BeginInit();
            ((ISupportInitialize)pbOptions).BeginInit();
            ((ISupportInitialize)udTimeout).BeginInit();
            tsDataCmds.SuspendLayout();
            pnlData.SuspendLayout();
            ((ISupportInitialize)rptItems).BeginInit();
            ((ISupportInitialize)pbClearFilter).BeginInit();
            pnlCmds.SuspendLayout();
            pnlMain.SuspendLayout();
            SuspendLayout();
            //
            // tbSep3
            //
            tbSep3.Name = "tbSep3";
            tbSep3.Size = new Size(6, 25);
            //
            // pnlBanner
            //
            pnlBanner.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlBanner.BackColor = Color.White;
            pnlBanner.Controls.Add(lblPageText);
            pnlBanner.Controls.Add(lblPageTitle);
            pnlBanner.Controls.Add(pbWizard);
            pnlBanner.Controls.Add(Separator1);
            pnlBanner.Location = new Point(0, 0);
            pnlBanner.Name = "pnlBanner";
            pnlBanner.Size = new Size(694, 60);
            pnlBanner.TabIndex = 0;
            //
            // lblPageText
            //
            lblPageText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblPageText.Location = new Point(8, 21);
            lblPageText.Name = "lblPageText";
            lblPageText.Size = new Size(610, 32);
            lblPageText.TabIndex = 1;
            lblPageText.Text = "Description";
            //
            // lblPageTitle
            //
            lblPageTitle.AutoSize = true;
            lblPageTitle.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            lblPageTitle.Location = new Point(8, 8);
            lblPageTitle.Name = "lblPageTitle";
            lblPageTitle.Size = new Size(29, 13);
            lblPageTitle.TabIndex = 0;
            lblPageTitle.Text = "Title";
            //
            // pbWizard
            //
            pbWizard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pbWizard.BackgroundImageLayout = ImageLayout.None;
            pbWizard.Location = new Point(638, 6);
            pbWizard.Name = "pbWizard";
            pbWizard.Padding = new Padding(8);
            pbWizard.Size = new Size(48, 48);
            pbWizard.TabIndex = 21;
            pbWizard.TabStop = false;
            //
            // Separator1
            //
            Separator1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Separator1.Enabled = false;
            Separator1.Location = new Point(0, 58);
            Separator1.Name = "Separator1";
            Separator1.Size = new Size(695, 2);
            Separator1.TabIndex = 2;
            Separator1.TabStop = false;
            //
            // tbCheck
            //
            tbCheck.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbCheck.Image = (Image)resources.GetObject("tbCheck.Image");
            tbCheck.ImageTransparentColor = Color.Magenta;
            tbCheck.Name = "tbCheck";
            tbCheck.Size = new Size(23, 22);
            tbCheck.Text = "Check Selected";
            tbCheck.Click += tbExpand_Click;
            //
            // tbSelRules
            //
            tbSelRules.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbSelRules.Image = (Image)resources.GetObject("tbSelRules.Image");
            tbSelRules.ImageTransparentColor = Color.Magenta;
            tbSelRules.Name = "tbSelRules";
            tbSelRules.Size = new Size(23, 22);
            tbSelRules.Text = "Selection Rules";
            tbSelRules.Click += tbExpand_Click;
            //
            // pnlOptions
            //
            pnlOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlOptions.Controls.Add(lstParams);
            pnlOptions.Controls.Add(cmbServer);
            pnlOptions.Controls.Add(pbServer);
            pnlOptions.Controls.Add(btnServer);
            pnlOptions.Controls.Add(Label2);
            pnlOptions.Controls.Add(btnSaveImport);
            pnlOptions.Controls.Add(lblSaveInfo);
            pnlOptions.Controls.Add(pbSaveImport);
            pnlOptions.Controls.Add(pbOptions);
            pnlOptions.Controls.Add(Label6);
            pnlOptions.Controls.Add(lblInteractiveInfo);
            pnlOptions.Controls.Add(Label4);
            pnlOptions.Controls.Add(udTimeout);
            pnlOptions.Controls.Add(chkIgnoreErrors);
            pnlOptions.Controls.Add(chkInteractive);
            pnlOptions.Location = new Point(0, 60);
            pnlOptions.Name = "pnlOptions";
            pnlOptions.Size = new Size(694, 415);
            pnlOptions.TabIndex = 15;
            pnlOptions.Visible = false;
            //
            // lstParams
            //
            lstParams.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstParams.Location = new Point(71, 168);
            lstParams.Name = "lstParams";
            lstParams.Size = new Size(529, 138);
            lstParams.TabIndex = 23;
            //
            // cmbServer
            //
            cmbServer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbServer.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbServer.FormattingEnabled = true;
            cmbServer.Location = new Point(71, 34);
            cmbServer.Name = "cmbServer";
            cmbServer.Size = new Size(529, 21);
            cmbServer.Sorted = true;
            cmbServer.TabIndex = 17;
            //
            // pbServer
            //
            pbServer.Location = new Point(33, 18);
            pbServer.Name = "pbServer";
            pbServer.Size = new Size(32, 32);
            pbServer.TabIndex = 39;
            pbServer.TabStop = false;
            //
            // btnServer
            //
            btnServer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnServer.Location = new Point(460, 58);
            btnServer.Name = "btnServer";
            btnServer.Size = new Size(140, 24);
            btnServer.TabIndex = 18;
            btnServer.Text = "Server &Registrations...";
            btnServer.UseVisualStyleBackColor = true;
            btnServer.Click += btnServer_Click;
            //
            // Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new Point(68, 19);
            Label2.Name = "Label2";
            Label2.Size = new Size(144, 13);
            Label2.TabIndex = 16;
            Label2.Text = "Select the &destination server:";
            //
            // btnSaveImport
            //
            btnSaveImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSaveImport.Location = new Point(520, 348);
            btnSaveImport.Name = "btnSaveImport";
            btnSaveImport.Size = new Size(80, 24);
            btnSaveImport.TabIndex = 24;
            btnSaveImport.Text = "&Save...";
            btnSaveImport.UseVisualStyleBackColor = true;
            btnSaveImport.Click += btnSaveImport_Click;
            //
            // lblSaveInfo
            //
            lblSaveInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblSaveInfo.Location = new Point(72, 323);
            lblSaveInfo.Name = "lblSaveInfo";
            lblSaveInfo.Size = new Size(528, 29);
            lblSaveInfo.TabIndex = 34;
            lblSaveInfo.Text = "info...";
            //
            // pbSaveImport
            //
            pbSaveImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pbSaveImport.Location = new Point(33, 323);
            pbSaveImport.Name = "pbSaveImport";
            pbSaveImport.Size = new Size(32, 32);
            pbSaveImport.TabIndex = 33;
            pbSaveImport.TabStop = false;
            //
            // pbOptions
            //
            pbOptions.Location = new Point(33, 81);
            pbOptions.Name = "pbOptions";
            pbOptions.Size = new Size(32, 32);
            pbOptions.TabIndex = 20;
            pbOptions.TabStop = false;
            //
            // Label6
            //
            Label6.AutoSize = true;
            Label6.Location = new Point(378, 135);
            Label6.Name = "Label6";
            Label6.Size = new Size(47, 13);
            Label6.TabIndex = 12;
            Label6.Text = "seconds";
            //
            // lblInteractiveInfo
            //
            lblInteractiveInfo.Location = new Point(292, 88);
            lblInteractiveInfo.Name = "lblInteractiveInfo";
            lblInteractiveInfo.Size = new Size(308, 31);
            lblInteractiveInfo.TabIndex = 11;
            lblInteractiveInfo.Text = "info...";
            //
            // Label4
            //
            Label4.AutoSize = true;
            Label4.Location = new Point(71, 135);
            Label4.Name = "Label4";
            Label4.Size = new Size(194, 13);
            Label4.TabIndex = 21;
            Label4.Text = "You can specify the connection &timeout";
            //
            // udTimeout
            //
            udTimeout.Location = new Point(292, 133);
            udTimeout.Maximum = new Decimal(new Int32[] { 10800, 0, 0, 0 });
            udTimeout.Minimum = new Decimal(new Int32[] { 100, 0, 0, 0 });
            udTimeout.Name = "udTimeout";
            udTimeout.Size = new Size(80, 20);
            udTimeout.TabIndex = 22;
            udTimeout.TextAlign = HorizontalAlignment.Right;
            udTimeout.Value = new Decimal(new Int32[] { 100, 0, 0, 0 });
            //
            // chkIgnoreErrors
            //
            chkIgnoreErrors.AutoSize = true;
            chkIgnoreErrors.Enabled = false;
            chkIgnoreErrors.Location = new Point(89, 104);
            chkIgnoreErrors.Name = "chkIgnoreErrors";
            chkIgnoreErrors.Size = new Size(161, 17);
            chkIgnoreErrors.TabIndex = 20;
            chkIgnoreErrors.Text = "On error ign&ore and continue";
            chkIgnoreErrors.UseVisualStyleBackColor = true;
            //
            // chkInteractive
            //
            chkInteractive.AutoSize = true;
            chkInteractive.Location = new Point(71, 81);
            chkInteractive.Name = "chkInteractive";
            chkInteractive.Size = new Size(76, 17);
            chkInteractive.TabIndex = 19;
            chkInteractive.Text = "&Interactive";
            chkInteractive.UseVisualStyleBackColor = true;
            chkInteractive.CheckedChanged += chkInteractive_CheckedChanged;
            //
            // tbUncheck
            //
            tbUncheck.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbUncheck.Image = (Image)resources.GetObject("tbUncheck.Image");
            tbUncheck.ImageTransparentColor = Color.Magenta;
            tbUncheck.Name = "tbUncheck";
            tbUncheck.Size = new Size(23, 22);
            tbUncheck.Text = "Uncheck Selected";
            tbUncheck.Click += tbExpand_Click;
            //
            // tbSep2
            //
            tbSep2.Name = "tbSep2";
            tbSep2.Size = new Size(6, 25);
            //
            // tbCollapse
            //
            tbCollapse.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbCollapse.Image = (Image)resources.GetObject("tbCollapse.Image");
            tbCollapse.ImageTransparentColor = Color.Magenta;
            tbCollapse.Name = "tbCollapse";
            tbCollapse.Size = new Size(23, 22);
            tbCollapse.Text = "Collapse";
            tbCollapse.ToolTipText = "Collapse (Ctrl-)";
            tbCollapse.Click += tbExpand_Click;
            //
            // tbExpand
            //
            tbExpand.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbExpand.Image = (Image)resources.GetObject("tbExpand.Image");
            tbExpand.ImageTransparentColor = Color.Magenta;
            tbExpand.Name = "tbExpand";
            tbExpand.Size = new Size(23, 22);
            tbExpand.Text = "Expand";
            tbExpand.ToolTipText = "Expand (Ctrl+)";
            tbExpand.Click += tbExpand_Click;
            //
            // tsDataCmds
            //
            tsDataCmds.BackColor = Color.Transparent;
            tsDataCmds.Dock = DockStyle.None;
            tsDataCmds.GripStyle = ToolStripGripStyle.Hidden;
            tsDataCmds.Items.AddRange(new ToolStripItem[] { tbExpand, tbCollapse, tbSep2, tbSelRules, tbSep3, tbCheck, tbUncheck, toolStripLabel1 });
            tsDataCmds.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tsDataCmds.Location = new Point(0, 0);
            tsDataCmds.Name = "tsDataCmds";
            tsDataCmds.Size = new Size(167, 25);
            tsDataCmds.TabIndex = 10;
            //
            // toolStripLabel1
            //
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new Size(37, 22);
            toolStripLabel1.Text = "          ";
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(606, 484);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 26;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // btnBack
            //
            btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBack.Enabled = false;
            btnBack.Location = new Point(439, 484);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(80, 24);
            btnBack.TabIndex = 24;
            btnBack.Text = "< &Back";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += btnBack_Click;
            //
            // btnNext
            //
            btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNext.Location = new Point(520, 484);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(80, 24);
            btnNext.TabIndex = 25;
            btnNext.Text = "&Next >";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            //
            // Separator2
            //
            Separator2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Separator2.Enabled = false;
            Separator2.Location = new Point(0, 476);
            Separator2.Name = "Separator2";
            Separator2.Size = new Size(695, 2);
            Separator2.TabIndex = 24;
            Separator2.TabStop = false;
            //
            // pnlData
            //
            pnlData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlData.Controls.Add(rptItems);
            pnlData.Controls.Add(pbClearFilter);
            pnlData.Controls.Add(txtFilter);
            pnlData.Controls.Add(pnlCmds);
            pnlData.Location = new Point(0, 60);
            pnlData.Name = "pnlData";
            pnlData.Size = new Size(694, 415);
            pnlData.TabIndex = 9;
            pnlData.Visible = false;
            //
            // rptItems
            //
            rptItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rptItems.Location = new Point(8, 34);
            rptItems.Name = "rptItems";
            rptItems.OcxState = (AxHost.State)resources.GetObject("rptItems.OcxState");
            rptItems.Size = new Size(678, 371);
            rptItems.TabIndex = 15;
            rptItems.KeyDownEvent += rptItems_KeyDownEvent;
            rptItems.KeyUpEvent += rptItems_KeyUpEvent;
            rptItems.MouseDownEvent += rptItems_MouseDownEvent;
            rptItems.MouseUpEvent += rptItems_MouseUpEvent;
            rptItems.RowExpanded += rptItems_RowExpanded;
            //
            // pbClearFilter
            //
            pbClearFilter.BackColor = SystemColors.Window;
            pbClearFilter.Location = new Point(665, 10);
            pbClearFilter.Name = "pbClearFilter";
            pbClearFilter.Size = new Size(16, 16);
            pbClearFilter.TabIndex = 16;
            pbClearFilter.TabStop = false;
            pbClearFilter.Visible = false;
            pbClearFilter.Click += pbClearFilter_Click;
            pbClearFilter.MouseDown += pbClearFilter_MouseDown;
            pbClearFilter.MouseEnter += pbClearFilter_MouseEnter;
            pbClearFilter.MouseLeave += pbClearFilter_MouseLeave;
            pbClearFilter.MouseUp += pbClearFilter_MouseLeave;
            //
            // txtFilter
            //
            txtFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtFilter.Location = new Point(443, 9);
            txtFilter.Name = "txtFilter";
            txtFilter.Size = new Size(243, 20);
            txtFilter.TabIndex = 11;
            txtFilter.TextChanged += txtFilter_TextChanged;
            //
            // pnlCmds
            //
            pnlCmds.Controls.Add(tsDataCmds);
            pnlCmds.Location = new Point(8, 8);
            pnlCmds.Name = "pnlCmds";
            pnlCmds.Size = new Size(159, 30);
            pnlCmds.TabIndex = 17;
            //
            // pnlMain
            //
            pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlMain.Controls.Add(lstFormat);
            pnlMain.Controls.Add(btnBrowse);
            pnlMain.Controls.Add(txtSource);
            pnlMain.Location = new Point(0, 60);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(694, 415);
            pnlMain.TabIndex = 1;
            //
            // lstFormat
            //
            lstFormat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstFormat.Location = new Point(30, 14);
            lstFormat.Name = "lstFormat";
            lstFormat.SelectedItem = TransformFormat.None;
            lstFormat.Size = new Size(634, 323);
            lstFormat.TabIndex = 2;
            lstFormat.ItemDoubleClick += lstFormat_ItemDoubleClick;
            lstFormat.SelectionChanged += lstFormat_SelectionChanged;
            //
            // btnBrowse
            //
            btnBrowse.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBrowse.Location = new Point(584, 349);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(80, 24);
            btnBrowse.TabIndex = 5;
            btnBrowse.Text = "&Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            //
            // txtSource
            //
            txtSource.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtSource.AutoCompleteSource = AutoCompleteSource.FileSystem;
            txtSource.Location = new Point(30, 350);
            txtSource.Name = "txtSource";
            txtSource.Size = new Size(550, 20);
            txtSource.TabIndex = 4;
            txtSource.GotFocus += txtSource_GotFocus;
            //
            // frmImportWiz
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(694, 517);
            Controls.Add(pnlBanner);
            Controls.Add(btnCancel);
            Controls.Add(btnBack);
            Controls.Add(btnNext);
            Controls.Add(Separator2);
            Controls.Add(pnlMain);
            Controls.Add(pnlData);
            Controls.Add(pnlOptions);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(710, 556);
            Name = "frmImportWiz";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Import Wizard";
            FormClosing += frmImportWiz_FormClosing;
            FormClosed += frmImportWiz_FormClosed;
            Load += frmImportWiz_Load;
            HelpRequested += frmImportWiz_HelpRequested;
            pnlBanner.ResumeLayout(false);
            pnlBanner.PerformLayout();
            ((ISupportInitialize)pbWizard).EndInit();
            pnlOptions.ResumeLayout(false);
            pnlOptions.PerformLayout();
            ((ISupportInitialize)pbServer).EndInit();
            ((ISupportInitialize)pbSaveImport).EndInit();
            ((ISupportInitialize)pbOptions).EndInit();
            ((ISupportInitialize)udTimeout).EndInit();
            tsDataCmds.ResumeLayout(false);
            tsDataCmds.PerformLayout();
            pnlData.ResumeLayout(false);
            pnlData.PerformLayout();
            ((ISupportInitialize)rptItems).EndInit();
            ((ISupportInitialize)pbClearFilter).EndInit();
            pnlCmds.ResumeLayout(false);
            pnlCmds.PerformLayout();
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
