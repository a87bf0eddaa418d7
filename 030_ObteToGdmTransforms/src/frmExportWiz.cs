/*
 * Runs a three-page export wizard. Page 0 picks a transform format or a saved export job file.
 * Page 1 lets the user check the items to export in a report control driven by an ExportUIHandler.
 * Page 2 collects the destination, timeout, interactive and error options, and the format
 * parameters. btnNext_Click advances _Step only when that page's validator (IsExportSet,
 * IsDataSet, IsOptionsSet) returns true, while btnBack_Click steps back without validating.
 * _Handler is built by IsExportSet and shared by the later pages and by the toolbar, key and mouse
 * handlers. On Finish the built ExportTask is offered to the manager's callback or else stored in
 * SelExport.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using AxXtremeReportControl;
using XtremeReportControl;
using Ixbetia.WinAGL;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Transforms
{
    /// <summary>
    /// Modal wizard form; the three content panels are stacked at the same spot and only the one
    /// for the current _Step is visible.
    /// </summary>
    internal class frmExportWiz : Form
    {
        // The console parameters format is not a member of 013's TransformFormat (no server format
        // carries that name); this value matches no real format.
        private const TransformFormat ConsoleParam = (TransformFormat)(-1);

        /// <summary>
        /// Manager that supplies the common dialogs, policy control, default server and the
        /// SelExport slot that receives the finished task.
        /// </summary>
        private readonly TransformManager _MngRef;
        /// <summary>
        /// Taken from the manager once at construction; may be null, in which case Finish goes
        /// straight to SelExport.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// Optional task used to prefill the wizard; null means a fresh export.
        /// </summary>
        private readonly ExportTask _Task;
        /// <summary>
        /// Format parameters edited on page 2. Load seeds this with a clone of the task's
        /// parameters, and IsExportSet replaces it each time page 0 is passed. IsOptionsSet then
        /// copies it into the new task as a clone.
        /// </summary>
        private PropertyItems _Parameters;
        /// <summary>
        /// Null until IsExportSet runs. It is kept while the selected format stays the same, so
        /// going Back and Next again preserves the checked items.
        /// </summary>
        private ExportUIHandler _Handler;
        /// <summary>
        /// Re-entrancy guard shared by the toolbar dispatcher and the format list double-click, so
        /// one command cannot start while another is still running.
        /// </summary>
        private bool _IsBusy;
        /// <summary>
        /// Current page index, compared against the Steps values cast to int.
        /// </summary>
        private int _Step;
        private IContainer components;

        public frmExportWiz(TransformManager manager, ExportTask task)
        {
            InitializeComponent();

            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Task = task;
        }

        #region Internal Members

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
        internal ToolStripSeparator tbSep1, tbSep2, tbSep3, tbSep4;
        internal Label Label2;
        internal Label Label4;
        internal Label lblInteractiveInfo;
        internal Label Label6;
        internal Label lblSaveInfo;
        internal PictureBox pbOutput;
        internal PictureBox pbOptions;
        internal PictureBox pbSaveExport;
        internal NumericUpDown udTimeout;
        internal Panel pnlInfo;
        internal PictureBox pbInfo;
        internal Label lblInfo;
        internal ToolStripButton tbSearch, tbExpand, tbSelRules;
        internal ToolStripButton tbCollapse, tbCheck, tbUncheck;
        internal ToolStripButton tbPaste, tbRemove;
        internal AxReportControl rptItems;
        internal CheckBox chkInteractive;
        internal Button btnBrowse;
        internal CheckBox chkIgnoreErrors;
        internal Button btnOpenExport, btnSaveExport;
        internal Button btnBack, btnCancel;
        internal Button btnNext;
        internal TextBox txtOpenExport, txtDestination;
        internal TextBox txtFilter;
        internal PictureBox pbClearFilter;

        private ImportExportList lstFormat;
        private ImportExportParams lstParams;
        private Panel pnlCmds;
        private ToolStripLabel toolStripLabel1;

        #endregion

        #region Enums

        /// <summary>
        /// Page indexes stored in _Step; each value maps to one panel: pnlMain, pnlData and
        /// pnlOptions.
        /// </summary>
        private enum Steps
        {
            ExportPage = 0,
            DataPage = 1,
            OptionsPage = 2
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Moves forward one page only if the current page validates. On the last page it builds
        /// the task and ends the dialog.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            switch (_Step)
            {
                case (int)Steps.ExportPage:
                    if (IsExportSet())
                    {
                        pnlData.Visible = true;
                        pnlMain.Visible = false;
                        // The step must change before SetPageInfo, which reads _Step to choose the
                        // banner texts and the control to focus.
                        _Step = 1;

                        SetPageInfo();
                        btnBack.Enabled = true;
                    }
                    break;
                case (int)Steps.DataPage:
                    if (IsDataSet())
                    {
                        pnlOptions.Visible = true;
                        pnlData.Visible = false;
                        _Step = 2;

                        SetPageInfo();
                        // The options page is the last one, so Next becomes Finish; btnBack_Click
                        // restores the text.
                        btnNext.Text = "&Finish";
                    }
                    break;
                case (int)Steps.OptionsPage:
                    ExportTask task;
                    // IsOptionsSet builds the task as well as validating it; a false result leaves
                    // the wizard open on this page.
                    if (IsOptionsSet(out task))
                    {
                        if (_Callback != null)
                        {
                            var args = new DialogActionEventArgs(DialogAction.Submit, task);
                            _Callback(this, args);
                            // Cancel from the callback keeps the wizard open with nothing stored.
                            if (args.Cancel)
                                return;
                            // Handled means the callback consumed the task itself. The form closes
                            // without setting SelExport or an OK result.
                            if (args.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                return;
                            }
                        }

                        // Default path when there is no callback, or it neither cancels nor
                        // handles: publish the task to the manager and close with OK.
                        _MngRef.SelExport = task;
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// Steps back one page with no validation. Already-built state such as _Handler and the
        /// checked items stays in place. On page 0 this does nothing, and btnBack stays disabled
        /// there.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            switch (_Step)
            {
                case (int)Steps.DataPage:
                    pnlMain.Visible = true;
                    pnlData.Visible = false;
                    _Step = 0;

                    SetPageInfo();
                    btnBack.Enabled = false;
                    break;
                case (int)Steps.OptionsPage:
                    pnlData.Visible = true;
                    pnlOptions.Visible = false;
                    _Step = 1;

                    SetPageInfo();
                    btnNext.Text = "&Next >";
                    break;
            }
        }

        /// <summary>
        /// Lets the user pick a saved export job file (.gdmej) into txtOpenExport.
        /// </summary>
        private void btnOpenExport_Click(object sender, EventArgs e)
        {
            _MngRef.Dialogs.ResetCommonDialogs();
            _MngRef.Dialogs.Title = "Open";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(168);
            _MngRef.Dialogs.DefaultExt = ".gdmej";
            _MngRef.Dialogs.FilterIndex = 0;
            if (_MngRef.Dialogs.ShowOpenFile() != DialogResult.OK)
                return;

            txtOpenExport.Text = _MngRef.Dialogs.Filename;
            // lstFormat_ItemDoubleClick passes lstFormat as the sender. After a file is chosen
            // that way, Next runs IsExportSet on it immediately. A click on the Open button itself
            // only fills the box.
            if (sender == lstFormat)
            {
                // Continue automatically when opened from the format list.
                btnNext.PerformClick();
            }
        }

        /// <summary>
        /// Saves the current options as a job file. It first builds the task through IsOptionsSet,
        /// so every page 2 validation and prompt runs before the save dialog appears.
        /// </summary>
        private void btnSaveExport_Click(object sender, EventArgs e)
        {
            ExportTask task;
            if (!IsOptionsSet(out task))
                return;

            // A destination that is a server URI is refused for saving; only a message is shown.
            if (ServerUri.IsServerUri(task.OutputFile))
            {
                TaskDialog.Show(ResModule.LoadResString(247), TaskDialogIcon.Information, TaskDialogButton.OK);
                return;
            }

            _MngRef.Dialogs.ResetCommonDialogs();
            _MngRef.Dialogs.Title = "Save";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(168);
            _MngRef.Dialogs.DefaultExt = ".gdmej";
            _MngRef.Dialogs.FilterIndex = 0;
            // Proposes the destination's file name without its extension as the job file name. For
            // example, C:\out\data.xml suggests "data".
            if (!string.IsNullOrEmpty(Strings.Trim(txtDestination.Text)))
                _MngRef.Dialogs.Filename = Path.GetFileNameWithoutExtension(txtDestination.Text);
            if (_MngRef.Dialogs.ShowSaveFile() != DialogResult.OK)
                return;

            // Any exception while writing is caught, and no success message is shown.
            try
            {
                File.WriteAllText(_MngRef.Dialogs.Filename, task.ToXml());
                TaskDialog.Show(ResModule.LoadResString(169), TaskDialogIcon.Information, TaskDialogButton.OK);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Chooses the export destination file. The chosen path is stored in Tag as well as Text.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            _MngRef.Dialogs.ResetCommonDialogs();
            _MngRef.Dialogs.Title = "Export";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(167);
            _MngRef.Dialogs.DefaultExt = ".xml";
            _MngRef.Dialogs.FilterIndex = 0;
            if (_MngRef.Dialogs.ShowSaveFile() != DialogResult.OK)
                return;

            txtDestination.Text = _MngRef.Dialogs.Filename;
            // IsOptionsSet compares Text with this Tag. A path picked here and left unedited skips
            // the extension, overwrite and writability checks.
            txtDestination.Tag = _MngRef.Dialogs.Filename;
        }

        /// <summary>
        /// Shared Click handler for every data toolbar button; it dispatches on the sender to the
        /// matching _Handler command. It is only reachable once page 0 has created _Handler.
        /// </summary>
        private void tbSearch_Click(object sender, EventArgs e)
        {
            if (_IsBusy)
                return;

            _IsBusy = true;
            if (sender.Equals(tbSearch))
            {
                _Handler.Search();
            }
            else if (sender.Equals(tbExpand))
            {
                _Handler.Expand();
            }
            else if (sender.Equals(tbCollapse))
            {
                _Handler.Collapse();
            }
            else if (sender.Equals(tbSelRules))
            {
                _Handler.ApplySelectionRules();
            }
            else if (sender.Equals(tbCheck))
            {
                _Handler.CheckSelected();
            }
            else if (sender.Equals(tbUncheck))
            {
                _Handler.UncheckSelected();
            }
            else if (sender.Equals(tbPaste))
            {
                _Handler.Paste();
            }
            else if (sender.Equals(tbRemove))
            {
                _Handler.Remove();
            }
            _IsBusy = false;
        }

        /// <summary>
        /// The None entry in the format list stands for "open a saved job file", so only that
        /// choice enables the file box and Open button. Next is enabled whenever any entry is
        /// selected.
        /// </summary>
        private void lstFormat_SelectionChanged(object sender, EventArgs e)
        {
            if (lstFormat.IsSelected && lstFormat.SelectedItem == TransformFormat.None)
            {
                txtOpenExport.Enabled = true;
                btnOpenExport.Enabled = true;
                txtOpenExport.Select();
            }
            else
            {
                txtOpenExport.Enabled = false;
                btnOpenExport.Enabled = false;
            }
            btnNext.Enabled = lstFormat.IsSelected;
        }

        /// <summary>
        /// Double-click opens the file dialog for the None entry and advances the wizard for a real
        /// format.
        /// </summary>
        private void lstFormat_ItemDoubleClick(object sender, EventArgs e)
        {
            if (!lstFormat.IsSelected || _IsBusy)
                return;

            _IsBusy = true;
            if (lstFormat.SelectedItem == TransformFormat.None)
            {
                btnOpenExport_Click(lstFormat, EventArgs.Empty);
            }
            else
            {
                btnNext.PerformClick();
            }
            _IsBusy = false;
        }

        /// <summary>
        /// Key presses are first passed to the report control's row selection.
        /// </summary>
        private void rptItems_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            rptItems.SelectRow(e.GetKeyData());
        }

        /// <summary>
        /// Shift+V, Shift+Plus and Shift+Minus, and F3, are routed through tbSearch_Click as if the
        /// matching toolbar button were clicked. This happens only when that button is enabled, so
        /// disabled commands stay unavailable from the keyboard.
        /// </summary>
        private void rptItems_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
        {
            var specialKey = true;
            if (e.IsShiftPressed())
            {
                switch (e.GetKeyCode())
                {
                    case Keys.V:
                        if (tbPaste.Enabled)
                            tbSearch_Click(tbPaste, EventArgs.Empty);
                        break;
                    case Keys.Oemplus:
                        if (tbExpand.Enabled)
                            tbSearch_Click(tbExpand, EventArgs.Empty);
                        break;
                    case Keys.OemMinus:
                        if (tbCollapse.Enabled)
                            tbSearch_Click(tbCollapse, EventArgs.Empty);
                        break;
                    default:
                        specialKey = false;
                        break;
                }
            }
            else if (e.GetKeyCode() == Keys.F3)
            {
                if (tbSearch.Enabled)
                    tbSearch_Click(tbSearch, EventArgs.Empty);
            }
            else
                specialKey = false;

            // A recognised shortcut is fully handled here and is not forwarded to _Handler, even
            // when its button was disabled.
            if (specialKey)
                return;

            // The Apps (context menu) key is turned into a simulated mouse-up and goes through
            // rptItems_MouseUpEvent.
            if (e.GetKeyData() == Keys.Apps)
            {
                rptItems.SimulateMenuEvent(e, rptItems_MouseUpEvent);
                return;
            }

            _Handler?.KeyUpEvent(e);
        }

        /// <summary>
        /// The hit test runs for every button, but only left clicks are forwarded to the handler.
        /// </summary>
        private void rptItems_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
        {
            var hitTest = rptItems.HitTest(e.x, e.y);
            if (e.GetMouseButtons() == MouseButtons.Left)
                _Handler?.MouseDownEvent(hitTest);
        }

        /// <summary>
        /// Only a right click on the column header does anything: it opens the column chooser. If
        /// the user picks the selection rules entry, the rules are applied.
        /// </summary>
        private void rptItems_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            var hitTest = rptItems.HitTest(e.x, e.y);
            if (e.GetMouseButtons() != MouseButtons.Right || hitTest.GetLocation() != XTPReportHitTestInfoCode.xtpHitTestHeader)
                return;

            if (_MngRef.Dialogs.ShowSelectColumns(rptItems) == ColumnMenuOption.SelectionRules)
                _Handler?.ApplySelectionRules();
        }

        /// <summary>
        /// Rows whose record reports itself as partial get their children through _Handler.Expand
        /// when opened; fully loaded rows are left to the control.
        /// </summary>
        private void rptItems_RowExpanded(object sender, _DReportControlEvents_RowExpandedEvent e)
        {
            if (e.row.Record.IsPartialRecord())
                _Handler?.Expand(e.row);
        }

        /// <summary>
        /// Ignore-errors applies only to interactive exports, so its checkbox follows the
        /// Interactive box. The designer starts it disabled.
        /// </summary>
        private void chkInteractive_CheckedChanged(object sender, EventArgs e)
        {
            chkIgnoreErrors.Enabled =  chkInteractive.Checked;
        }

        /// <summary>
        /// While a text box has focus the form has no CancelButton, so Escape in the box does not
        /// close the wizard. txtOpenExport uses these two handlers too.
        /// </summary>
        private void txtDestination_GotFocus(object sender, EventArgs e)
        {
            CancelButton = null;
        }

        private void txtDestination_LostFocus(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Expands every row before the filter text is applied and the control repopulates. If the
        /// result is filtered, all checks are cleared; otherwise UpdateChecks restores them. The
        /// header check state is refreshed either way.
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
            // The clear button shows only while there is filter text.
            pbClearFilter.Visible = txtFilter.TextLength > 0;
        }

        private void pbClearFilter_Click(object sender, EventArgs e)
        {
            txtFilter.Clear();
        }

        /// <summary>
        /// CloseStrip images 0, 1 and 2 are the normal, hover and pressed looks. The designer wires
        /// MouseUp to the MouseLeave handler, so releasing the button returns the normal image.
        /// </summary>
        private void pbClearFilter_MouseDown(object sender, MouseEventArgs e)
        {
            pbClearFilter.Image = ImportExportUIHandler.CloseStrip[2];
        }

        private void pbClearFilter_MouseEnter(object sender, EventArgs e)
        {
            pbClearFilter.Image = ImportExportUIHandler.CloseStrip[1];
        }

        private void pbClearFilter_MouseLeave(object sender, EventArgs e)
        {
            pbClearFilter.Image = ImportExportUIHandler.CloseStrip[0];
        }

        private void frmExportWiz_HelpRequested(object sender, HelpEventArgs e)
        {
            HelpManager.ShowHelp("idh_export_wizard");
        }

        #endregion

        #region Page Methods

        /// <summary>
        /// Sets the banner title and description for the current _Step and moves focus to that
        /// page's main control.
        /// </summary>
        private void SetPageInfo()
        {
            switch (_Step)
            {
                case (int)Steps.ExportPage:
                    lblPageTitle.Text = ResModule.LoadResString(125);
                    lblPageText.Text = ResModule.LoadResString(157);

                    lstFormat.Select();
                    break;
                case (int)Steps.DataPage:
                    lblPageTitle.Text = ResModule.LoadResString(126);
                    lblPageText.Text = ResModule.LoadResString(158);

                    rptItems.Select();
                    break;
                case (int)Steps.OptionsPage:
                    lblPageTitle.Text = ResModule.LoadResString(127);
                    lblPageText.Text = ResModule.LoadResString(159);

                    txtDestination.Select();
                    break;
            }
        }

        #endregion

        #region Form Methods

        /// <summary>
        /// Prepares the form on first show. It restores saved state and theme, then loads images,
        /// the filter box and the report columns. Next it reads the export defaults from settings
        /// and overlays them with _Task's values. Layout is suspended for the whole setup.
        /// </summary>
        private void frmExportWiz_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);

            pbWizard.BackgroundImage = GlobalResources.LoadGlbResImage(2012, ImageSize.Size48);
            pbWizard.Image = GlobalResources.LoadGlbResImage(510, ImageSize.Large);
            pbInfo.Image = GlobalResources.LoadGlbResImage(1759, ImageSize.Small);
            pbOptions.Image = GlobalResources.LoadGlbResImage(903, ImageSize.Large);
            pbOutput.Image = GlobalResources.LoadGlbResImage(1124, ImageSize.Large);
            pbSaveExport.Image = GlobalResources.LoadGlbResImage(531, ImageSize.Large);

            lblInfo.Text = ResModule.LoadResString(171);
            lblInteractiveInfo.Text = ResModule.LoadResString(160);
            lblSaveInfo.Text = ResModule.LoadResString(161);

            udTimeout.SetTextLength(5);

            tbSearch.Image = GlobalResources.LoadGlbResImage(834, ImageSize.Small);
            tbPaste.Image = GlobalResources.LoadGlbResImage(768, ImageSize.Small);
            tbRemove.Image = GlobalResources.LoadGlbResImage(1726, ImageSize.Small);
            tbExpand.Image = GlobalResources.LoadGlbResImage(1772, ImageSize.Small);
            tbCollapse.Image = GlobalResources.LoadGlbResImage(1770, ImageSize.Small);
            tbSelRules.Image = GlobalResources.LoadGlbResImage(1144, ImageSize.Small);
            tbCheck.Image = GlobalResources.LoadGlbResImage(1767, ImageSize.Small);
            tbUncheck.Image = GlobalResources.LoadGlbResImage(1768, ImageSize.Small);

            // The clear button sits 20 pixels from the filter box's right edge and is anchored
            // there. Adding it to txtFilter's Controls below moves it from pnlData into the text
            // box.
            pbClearFilter.Location = new System.Drawing.Point(txtFilter.Width - 20, 2);
            pbClearFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pbClearFilter.Image = ImportExportUIHandler.CloseStrip[0];
            pbClearFilter.Cursor = Cursors.Arrow;
            WinGlobals.SetCueBanner(txtFilter.Handle, "Type expression to filter results");
            WinGlobals.SetExtendedFlags(txtFilter.Handle, TextBoxStyle.NoDropIcon | TextBoxStyle.NoPasteIcon, 18, 18);
            // Any child controls of the filter box are removed before it gets a 16x16 filter icon
            // at its left and the clear button at its right.
            txtFilter.Controls.Clear();
            txtFilter.Controls.Add(new PictureBox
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

            WinGlobals.SetCueBanner(txtOpenExport, ResModule.LoadResString(253));

            // Report Control
            rptItems.AllowColumnRemove = false;
            rptItems.AllowColumnReorder = false;
            rptItems.SortRecordChildren = true;
            rptItems.PaintManager.TreeIndent = 10;
            rptItems.Icons = ResourceManager.ReportIcons;

            // Column 1 is the check column. Its number 1703 is the same one IsDataSet passes to
            // SetCheckIcon when it marks allowed items.
            rptItems.Columns.Add(0, "Icon", 1700, "Icon", ReportColumnOption.None);
            rptItems.Columns.Add(1, "Check", 1703, "Check/uncheck", ReportColumnOption.None);
            rptItems.Columns.Add(2, "Uri", 100);
            rptItems.Columns.Add(3, "Details", 100, ReportColumnOption.Groupable | ReportColumnOption.Sortable | ReportColumnOption.Filtrable);

            lstParams.Initialize(_MngRef);

            // Load settings.
            chkInteractive.Checked = SettingsManager.GetValueAsBoolean("ExportInteractive");
            chkIgnoreErrors.Checked = SettingsManager.GetValueAsBoolean("ExportIgnoreErrors");
            udTimeout.SetValue(SettingsManager.GetValueAsInteger("ExportTimeout"));

            // For a task in the ConsoleParam format, the list offers only that format; otherwise
            // it shows every export format.
            if (_Task != null && _Task.Format == ConsoleParam)
            {
                lstFormat.ShowFormats(new[] { ConsoleParam }, TaskAction.Export);
                lstFormat.SelectedItem = ConsoleParam;
            }
            else
            {
                lstFormat.ShowFormats(TaskAction.Export);
            }

            if (_Task != null)
            {
                lstFormat.SelectedItem = _Task.Format;

                // The info strip is shown only when the incoming task already carries URIs or
                // criteria.
                pnlInfo.Visible = _Task.HasUris || _Task.HasCriteria;

                txtDestination.Text = _Task.OutputFile;

                if (_Task.Override)
                {
                    chkInteractive.Checked = _Task.Interactive;
                    chkIgnoreErrors.Checked = _Task.IgnoreErrors;

                    if (_Task.HasServer)
                    {
                        // The server timeout is in milliseconds and the box is in seconds; for
                        // example, 120000 ms gives 120. The value is set only when CanSetValue
                        // accepts it, and the designer limits the box to 100 through 10800.
                        var timeout = _Task.Server.Timeout / 1000;
                        if (udTimeout.CanSetValue(timeout))
                            udTimeout.Value = timeout;
                    }
                }

                _Parameters = _Task.Parameters?.Clone();
            }

            ResumeLayout();
            // Runs after ResumeLayout so focus lands on the format list of page 0.
            SetPageInfo();
        }

        /// <summary>
        /// Window state is saved on every close, including Cancel.
        /// </summary>
        private void frmExportWiz_FormClosing(object sender, FormClosingEventArgs e)
        {
            SettingsManager.SaveState(this);
        }

        private void frmExportWiz_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        protected override void Dispose(bool disposing)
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

        #endregion

        #region Private Methods

        /// <summary>
        /// Validates page 2 and builds the export task into task. The out value is null on any
        /// early false return. When validation reaches the format handler, the task is returned
        /// even if Validate then fails.
        /// </summary>
        private bool IsOptionsSet(out ExportTask task)
        {
            task = null;
            var file = Strings.Trim(txtDestination.Text);
            if (string.IsNullOrEmpty(file))
            {
                TaskDialog.Show(ResModule.LoadResString(172), TaskDialogIcon.Information, TaskDialogButton.OK);
                txtDestination.Select();
                return false;
            }

            // A server URI, or a name matching %*% (wrapped in percent signs), is a server
            // destination. A named one is looked up by the text between the percent signs; for
            // example, %main% looks up "main".
            if (ServerUri.IsServerUri(file) || Strings.Like(file, "%*%"))
            {
                var server = ServerUri.IsServerUri(file) ? new ServerUri(file) : _MngRef.Dialogs.GetServer(file.Substring(1, file.Length - 2));
                if (server != null && server.IsValid)
                {
                    // The seconds from udTimeout become milliseconds on the server before its URI
                    // is rebuilt. For example, 300 becomes 300000.
                    server.Timeout = Convert.ToInt32(udTimeout.Value) * 1000;
                    file = server.GetUri();
                }
                else
                {
                    // Message 246 is shown for a server that was found but is not valid. For a
                    // name with no server, message 245 is shown with that name.
                    TaskDialog.Show(server != null ? ResModule.LoadResString(246) : ResModule.LoadResString(245, file.Substring(1, file.Length - 2)),
                                    TaskDialogIcon.Information, TaskDialogButton.OK);
                    txtDestination.Select();
                    txtDestination.SelectAll();
                    return false;
                }
            }
            else if (txtDestination.Tag == null || string.Compare(Convert.ToString(txtDestination.Tag), file, StringComparison.OrdinalIgnoreCase) != 0)
            {
                if (!file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                {
                    TaskDialog.Show(ResModule.LoadResString(164), TaskDialogIcon.Information, TaskDialogButton.OK);
                    txtDestination.Select();
                    return false;
                }

                if (File.Exists(file))
                {
                    if (TaskDialog.Show(ResModule.LoadResString(165), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                    {
                        txtDestination.Select();
                        return false;
                    }
                }
                else
                {
                    // For a file that does not exist yet, writability is probed by creating it and
                    // deleting it at once. Any failure, such as a missing folder or no access, is
                    // reported and blocks the step.
                    try
                    {
                        File.Open(file, FileMode.CreateNew, FileAccess.ReadWrite).Close();
                        File.Delete(file);
                    }
                    catch
                    {
                        TaskDialog.Show(ResModule.LoadResString(166), TaskDialogIcon.Information, TaskDialogButton.OK);
                        txtDestination.Select();
                        return false;
                    }
                }
            }

            using (new WaitCursor())
            {
                task = new ExportTask(_Handler.Format, _Handler.FormatHandler)
                {
                    Uris = new StringCollection(_Handler.GetSelUris()),
                    Server = (_Task?.Server ?? _MngRef.ServerUri).Clone(),
                    Parameters = _Parameters?.Clone(),
                    Interactive = chkInteractive.Checked,
                    IgnoreErrors = chkIgnoreErrors.Checked,
                    OutputFile = file
                };
                task.Server.Timeout = Convert.ToInt32(udTimeout.Value) * 1000;
            }
            // The format handler copies its own parameters into the task and then decides the
            // final result.
            _Handler.FormatHandler.SetParameters(task);
            return _Handler.FormatHandler.Validate(task);
        }

        /// <summary>
        /// Validates page 1 against the URIs checked in the report. On a denial it can mark the
        /// allowed items, but it always stays on the page so the user can review them.
        /// </summary>
        private bool IsDataSet()
        {
            var uris = _Handler.GetSelUris().ToArray();
            if (uris.Length == 0)
            {
                TaskDialog.Show(ResModule.LoadResString(162), TaskDialogIcon.Information, TaskDialogButton.OK);
                rptItems.Select();
                return false;
            }

            if (_Handler.Format == ConsoleParam)
                return true;

            if (uris.Length > 1 && uris.ContainsLike(u => u, "criteria://*")
                && TaskDialog.Show(ResModule.LoadResString(163), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
            {
                rptItems.Select();
                return false;
            }

            if (_MngRef.PolicyControl.CanExport(uris))
                return true;

            // After the access-denied error, the user may choose to mark which selected URIs the
            // policy allows. FilterExportUris fills allow, and the handler sets the check icon for
            // them.
            ErrorDialog.Show(GenericError.AccessDenied);
            if (TaskDialog.Show(ResModule.LoadResString(195), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes)
            {
                WaitCursor.Show();
                StringCollection allow = new StringCollection();
                _MngRef.PolicyControl.FilterExportUris(uris, ref allow);
                _Handler.SetCheckIcon(allow, 1703);
            }
            rptItems.Select();
            return false;
        }

        /// <summary>
        /// Validates page 0 and creates or reloads _Handler. It also refreshes the toolbar state
        /// and the parameters shown on page 2.
        /// </summary>
        private bool IsExportSet()
        {
            using (new WaitCursor())
            {
                var format = lstFormat.SelectedItem;
                if (format != TransformFormat.None)
                {
                    // The handler is rebuilt only when the format changed. Returning to page 0 and
                    // pressing Next with the same format keeps the current checks and items.
                    if (_Handler == null || _Handler.Format != format)
                    {
                        _Handler = new ExportUIHandler(_MngRef, rptItems, format);
                        // The incoming task prefills the new handler's parameters and items. This
                        // happens only when the handler is created, not on later passes.
                        if (_Task != null)
                        {
                            _Handler.FormatHandler.GetParameters(_Task);
                            _Handler.Populate(_Task);
                        }
                    }
                }
                else
                {
                    // The None entry means loading a saved job: the path must be non-blank, exist
                    // and end in .gdmej, compared ignoring case.
                    if (string.IsNullOrWhiteSpace(txtOpenExport.Text))
                    {
                        TaskDialog.Show(ResModule.LoadResString(250), TaskDialogIcon.Information, TaskDialogButton.OK);
                        txtOpenExport.Select();
                        return false;
                    }

                    if (!File.Exists(txtOpenExport.Text) || !txtOpenExport.Text.EndsWith(".gdmej", StringComparison.OrdinalIgnoreCase))
                    {
                        TaskDialog.Show(ResModule.LoadResString(251), TaskDialogIcon.Warning, TaskDialogButton.OK);
                        txtOpenExport.Select();
                        return false;
                    }

                    try
                    {
                        // The job XML sets the format and options. ResolveFormat runs before the
                        // handler check so that check sees the resolved format.
                        var task = new ExportTask();
                        task.FromXml(File.ReadAllText(txtOpenExport.Text));
                        task.ResolveFormat();

                        if (!ImportExportFormatHandler.HasHandler(task.Format))
                        {
                            TaskDialog.Show(ResModule.LoadResString(252), TaskDialogIcon.Warning, TaskDialogButton.OK);
                            txtOpenExport.Select();
                            return false;
                        }

                        chkInteractive.Checked = task.Interactive;
                        chkIgnoreErrors.Checked = task.IgnoreErrors;
                        txtDestination.Text = task.OutputFile;

                        if (task.HasServer)
                        {
                            var timeout = task.Server.Timeout / 1000;
                            if (udTimeout.CanSetValue(timeout))
                                udTimeout.Value = timeout;
                        }

                        // A loaded job always gets a new handler, even for the same format,
                        // because its items come from the file.
                        _Handler = new ExportUIHandler(_MngRef, rptItems, task.Format);
                        _Handler.FormatHandler.GetParameters(task);
                        _Handler.Populate(task);
                    }
                    catch
                    {
                        TaskDialog.Show(ResModule.LoadResString(170), TaskDialogIcon.Error, TaskDialogButton.OK);
                        txtOpenExport.Select();
                        return false;
                    }
                }

                // Search and Remove follow what the current format handler supports; the other
                // toolbar buttons are left as they are.
                tbSearch.Enabled = _Handler.FormatHandler.CanSearch;
                tbRemove.Enabled = _Handler.FormatHandler.CanRemove;

                // Page 2 edits a clone of the handler's export parameters. This replaces any
                // _Parameters value set in Load.
                _Parameters = _Handler.FormatHandler.ExportParameters?.Clone();
                lstParams.InitializeParameters(_Parameters);
            }

            return true;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Builds the controls. pnlMain, pnlData and pnlOptions share location (0,60) and size
        /// 694x415, and only pnlMain starts visible. Every data toolbar button is wired to
        /// tbSearch_Click. udTimeout takes 100 through 10800 seconds. btnCancel carries
        /// DialogResult.Cancel and is the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmExportWiz));
            pnlBanner = new Panel();
            lblPageText = new Label();
            lblPageTitle = new Label();
            pbWizard = new PictureBox();
            Separator1 = new Separator();
            btnBack = new Button();
            btnCancel = new Button();
            btnNext = new Button();
            Separator2 = new Separator();
            pnlMain = new Panel();
            lstFormat = new ImportExportList();
            pnlInfo = new Panel();
            lblInfo = new Label();
            pbInfo = new PictureBox();
            btnOpenExport = new Button();
            txtOpenExport = new TextBox();
            pnlData = new Panel();
            rptItems = new AxReportControl();
            pbClearFilter = new PictureBox();
            txtFilter = new TextBox();
            pnlCmds = new Panel();
            tsDataCmds = new ToolStrip();
            tbSearch = new ToolStripButton();
            tbSep1 = new ToolStripSeparator();
            tbPaste = new ToolStripButton();
            tbRemove = new ToolStripButton();
            tbSep4 = new ToolStripSeparator();
            tbExpand = new ToolStripButton();
            tbCollapse = new ToolStripButton();
            tbSep2 = new ToolStripSeparator();
            tbSelRules = new ToolStripButton();
            tbSep3 = new ToolStripSeparator();
            tbCheck = new ToolStripButton();
            tbUncheck = new ToolStripButton();
            toolStripLabel1 = new ToolStripLabel();
            pnlOptions = new Panel();
            lstParams = new ImportExportParams();
            pbOutput = new PictureBox();
            btnSaveExport = new Button();
            lblSaveInfo = new Label();
            pbSaveExport = new PictureBox();
            pbOptions = new PictureBox();
            Label6 = new Label();
            lblInteractiveInfo = new Label();
            Label4 = new Label();
            udTimeout = new NumericUpDown();
            chkIgnoreErrors = new CheckBox();
            btnBrowse = new Button();
            txtDestination = new TextBox();
            Label2 = new Label();
            chkInteractive = new CheckBox();
            pnlBanner.SuspendLayout();
            ((ISupportInitialize)pbWizard).BeginInit();
            pnlMain.SuspendLayout();
            pnlInfo.SuspendLayout();
            ((ISupportInitialize)pbInfo).BeginInit();
            pnlData.SuspendLayout();
            ((ISupportInitialize)rptItems).BeginInit();
            ((ISupportInitialize)pbClearFilter).BeginInit();
            pnlCmds.SuspendLayout();
            tsDataCmds.SuspendLayout();
            pnlOptions.SuspendLayout();
            ((ISupportInitialize)pbOutput).BeginInit();
            ((ISupportInitialize)pbSaveExport).BeginInit();
            ((ISupportInitialize)pbOptions).BeginInit();
            ((ISupportInitialize)udTimeout).BeginInit();
            SuspendLayout();

            // pnlBanner
            pnlBanner.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlBanner.BackColor = System.Drawing.Color.White;
            pnlBanner.Controls.Add(lblPageText);
            pnlBanner.Controls.Add(lblPageTitle);
            pnlBanner.Controls.Add(pbWizard);
            pnlBanner.Controls.Add(Separator1);
            pnlBanner.Location = new System.Drawing.Point(0, 0);
            pnlBanner.Name = "pnlBanner";
            pnlBanner.Size = new System.Drawing.Size(694, 60);
            pnlBanner.TabIndex = 0;

            // lblPageText
            lblPageText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblPageText.Location = new System.Drawing.Point(8, 21);
            lblPageText.Name = "lblPageText";
            lblPageText.Size = new System.Drawing.Size(610, 32);
            lblPageText.TabIndex = 1;
            lblPageText.Text = "Description";

            // lblPageTitle
            lblPageTitle.AutoSize = true;
            lblPageTitle.Font = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Bold);
            lblPageTitle.Location = new System.Drawing.Point(8, 8);
            lblPageTitle.Name = "lblPageTitle";
            lblPageTitle.Size = new System.Drawing.Size(29, 13);
            lblPageTitle.TabIndex = 0;
            lblPageTitle.Text = "Title";

            // pbWizard
            pbWizard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pbWizard.BackgroundImageLayout = ImageLayout.None;
            pbWizard.Location = new System.Drawing.Point(638, 6);
            pbWizard.Name = "pbWizard";
            pbWizard.Padding = new Padding(8);
            pbWizard.Size = new System.Drawing.Size(48, 48);
            pbWizard.TabIndex = 21;
            pbWizard.TabStop = false;

            // Separator1
            Separator1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Separator1.Enabled = false;
            Separator1.Location = new System.Drawing.Point(0, 58);
            Separator1.Name = "Separator1";
            Separator1.Size = new System.Drawing.Size(695, 2);
            Separator1.TabIndex = 2;
            Separator1.TabStop = false;

            // btnBack
            btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBack.Enabled = false;
            btnBack.Location = new System.Drawing.Point(439, 484);
            btnBack.Name = "btnBack";
            btnBack.Size = new System.Drawing.Size(80, 24);
            btnBack.TabIndex = 8;
            btnBack.Text = "< &Back";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += btnBack_Click;

            // btnCancel
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(606, 484);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 24);
            btnCancel.TabIndex = 10;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            // btnNext
            btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNext.Location = new System.Drawing.Point(520, 484);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(80, 24);
            btnNext.TabIndex = 9;
            btnNext.Text = "&Next >";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;

            // Separator2
            Separator2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Separator2.Enabled = false;
            Separator2.Location = new System.Drawing.Point(0, 476);
            Separator2.Name = "Separator2";
            Separator2.Size = new System.Drawing.Size(695, 2);
            Separator2.TabIndex = 16;
            Separator2.TabStop = false;

            // pnlMain
            pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlMain.Controls.Add(lstFormat);
            pnlMain.Controls.Add(pnlInfo);
            pnlMain.Controls.Add(btnOpenExport);
            pnlMain.Controls.Add(txtOpenExport);
            pnlMain.Location = new System.Drawing.Point(0, 60);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(694, 415);
            pnlMain.TabIndex = 1;

            // lstFormat
            lstFormat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstFormat.Location = new System.Drawing.Point(30, 14);
            lstFormat.Name = "lstFormat";
            lstFormat.SelectedItem = TransformFormat.None;
            lstFormat.Size = new System.Drawing.Size(634, 323);
            lstFormat.TabIndex = 2;
            lstFormat.ItemDoubleClick += lstFormat_ItemDoubleClick;
            lstFormat.SelectionChanged += lstFormat_SelectionChanged;

            // pnlInfo
            pnlInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlInfo.Controls.Add(lblInfo);
            pnlInfo.Controls.Add(pbInfo);
            pnlInfo.Location = new System.Drawing.Point(30, 385);
            pnlInfo.Name = "pnlInfo";
            pnlInfo.Size = new System.Drawing.Size(570, 17);
            pnlInfo.TabIndex = 30;
            pnlInfo.Visible = false;

            // lblInfo
            lblInfo.AutoSize = true;
            lblInfo.Location = new System.Drawing.Point(22, 2);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(33, 13);
            lblInfo.TabIndex = 1;
            lblInfo.Text = "info...";

            // pbInfo
            pbInfo.Location = new System.Drawing.Point(0, 0);
            pbInfo.Name = "pbInfo";
            pbInfo.Size = new System.Drawing.Size(16, 16);
            pbInfo.TabIndex = 0;
            pbInfo.TabStop = false;

            // btnOpenExport
            btnOpenExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOpenExport.Enabled = false;
            btnOpenExport.Location = new System.Drawing.Point(584, 349);
            btnOpenExport.Name = "btnOpenExport";
            btnOpenExport.Size = new System.Drawing.Size(80, 24);
            btnOpenExport.TabIndex = 4;
            btnOpenExport.Text = "&Open...";
            btnOpenExport.UseVisualStyleBackColor = true;
            btnOpenExport.Click += btnOpenExport_Click;

            // txtOpenExport
            txtOpenExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtOpenExport.AutoCompleteSource = AutoCompleteSource.FileSystem;
            txtOpenExport.Enabled = false;
            txtOpenExport.Location = new System.Drawing.Point(30, 350);
            txtOpenExport.Name = "txtOpenExport";
            txtOpenExport.Size = new System.Drawing.Size(550, 20);
            txtOpenExport.TabIndex = 3;
            txtOpenExport.GotFocus += txtDestination_GotFocus;
            txtOpenExport.LostFocus += txtDestination_LostFocus;

            // pnlData
            pnlData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlData.Controls.Add(rptItems);
            pnlData.Controls.Add(pbClearFilter);
            pnlData.Controls.Add(txtFilter);
            pnlData.Controls.Add(pnlCmds);
            pnlData.Location = new System.Drawing.Point(0, 60);
            pnlData.Name = "pnlData";
            pnlData.Size = new System.Drawing.Size(694, 415);
            pnlData.TabIndex = 11;
            pnlData.Visible = false;

            // rptItems
            rptItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rptItems.Location = new System.Drawing.Point(8, 34);
            rptItems.Name = "rptItems";
            rptItems.OcxState = (AxHost.State)resources.GetObject("rptItems.OcxState");
            rptItems.Size = new System.Drawing.Size(678, 371);
            rptItems.TabIndex = 17;
            rptItems.KeyDownEvent += rptItems_KeyDownEvent;
            rptItems.KeyUpEvent += rptItems_KeyUpEvent;
            rptItems.MouseDownEvent += rptItems_MouseDownEvent;
            rptItems.MouseUpEvent += rptItems_MouseUpEvent;
            rptItems.RowExpanded += rptItems_RowExpanded;

            // pbClearFilter
            pbClearFilter.BackColor = System.Drawing.SystemColors.Window;
            pbClearFilter.Location = new System.Drawing.Point(665, 10);
            pbClearFilter.Name = "pbClearFilter";
            pbClearFilter.Size = new System.Drawing.Size(16, 16);
            pbClearFilter.TabIndex = 18;
            pbClearFilter.TabStop = false;
            pbClearFilter.Visible = false;
            pbClearFilter.Click += pbClearFilter_Click;
            pbClearFilter.MouseDown += pbClearFilter_MouseDown;
            pbClearFilter.MouseEnter += pbClearFilter_MouseEnter;
            pbClearFilter.MouseLeave += pbClearFilter_MouseLeave;
            pbClearFilter.MouseUp += pbClearFilter_MouseLeave;

            // txtFilter
            txtFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtFilter.Location = new System.Drawing.Point(443, 9);
            txtFilter.Name = "txtFilter";
            txtFilter.Size = new System.Drawing.Size(243, 20);
            txtFilter.TabIndex = 13;
            txtFilter.TextChanged += txtFilter_TextChanged;

            // pnlCmds
            pnlCmds.Controls.Add(tsDataCmds);
            pnlCmds.Location = new System.Drawing.Point(8, 8);
            pnlCmds.Name = "pnlCmds";
            pnlCmds.Size = new System.Drawing.Size(235, 30);
            pnlCmds.TabIndex = 19;

            // tsDataCmds
            tsDataCmds.BackColor = System.Drawing.Color.Transparent;
            tsDataCmds.Dock = DockStyle.None;
            tsDataCmds.GripStyle = ToolStripGripStyle.Hidden;
            tsDataCmds.Items.AddRange(new ToolStripItem[]
            {
                tbSearch, tbSep1, tbPaste, tbRemove, tbSep4, tbExpand, tbCollapse,
                tbSep2, tbSelRules, tbSep3, tbCheck, tbUncheck, toolStripLabel1
            });
            tsDataCmds.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tsDataCmds.Location = new System.Drawing.Point(0, 0);
            tsDataCmds.Name = "tsDataCmds";
            tsDataCmds.Size = new System.Drawing.Size(248, 25);
            tsDataCmds.TabIndex = 12;

            // tbSearch
            tbSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbSearch.Image = (System.Drawing.Image)resources.GetObject("tbSearch.Image");
            tbSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbSearch.Name = "tbSearch";
            tbSearch.Size = new System.Drawing.Size(23, 22);
            tbSearch.Text = "Search";
            tbSearch.ToolTipText = "Search (F3)";
            tbSearch.Click += tbSearch_Click;

            // tbSep1
            tbSep1.Name = "tbSep1";
            tbSep1.Size = new System.Drawing.Size(6, 25);

            // tbPaste
            tbPaste.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbPaste.Image = (System.Drawing.Image)resources.GetObject("tbPaste.Image");
            tbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbPaste.Name = "tbPaste";
            tbPaste.Size = new System.Drawing.Size(23, 22);
            tbPaste.Text = "Paste";
            tbPaste.ToolTipText = "Paste (Ctrl+V)";
            tbPaste.Click += tbSearch_Click;

            // tbRemove
            tbRemove.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbRemove.Image = (System.Drawing.Image)resources.GetObject("tbRemove.Image");
            tbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbRemove.Name = "tbRemove";
            tbRemove.Size = new System.Drawing.Size(23, 22);
            tbRemove.Text = "Remove";
            tbRemove.Click += tbSearch_Click;

            // tbSep4
            tbSep4.Name = "tbSep4";
            tbSep4.Size = new System.Drawing.Size(6, 25);

            // tbExpand
            tbExpand.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbExpand.Image = (System.Drawing.Image)resources.GetObject("tbExpand.Image");
            tbExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbExpand.Name = "tbExpand";
            tbExpand.Size = new System.Drawing.Size(23, 22);
            tbExpand.Text = "Expand";
            tbExpand.ToolTipText = "Expand (Ctrl+)";
            tbExpand.Click += tbSearch_Click;

            // tbCollapse
            tbCollapse.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbCollapse.Image = (System.Drawing.Image)resources.GetObject("tbCollapse.Image");
            tbCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbCollapse.Name = "tbCollapse";
            tbCollapse.Size = new System.Drawing.Size(23, 22);
            tbCollapse.Text = "Collapse";
            tbCollapse.ToolTipText = "Collapse (Ctrl-)";
            tbCollapse.Click += tbSearch_Click;

            // tbSep2
            tbSep2.Name = "tbSep2";
            tbSep2.Size = new System.Drawing.Size(6, 25);

            // tbSelRules
            tbSelRules.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbSelRules.Image = (System.Drawing.Image)resources.GetObject("tbSelRules.Image");
            tbSelRules.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbSelRules.Name = "tbSelRules";
            tbSelRules.Size = new System.Drawing.Size(23, 22);
            tbSelRules.Text = "Selection Rules";
            tbSelRules.Click += tbSearch_Click;

            // tbSep3
            tbSep3.Name = "tbSep3";
            tbSep3.Size = new System.Drawing.Size(6, 25);

            // tbCheck
            tbCheck.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbCheck.Image = (System.Drawing.Image)resources.GetObject("tbCheck.Image");
            tbCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbCheck.Name = "tbCheck";
            tbCheck.Size = new System.Drawing.Size(23, 22);
            tbCheck.Text = "Check Selected";
            tbCheck.Click += tbSearch_Click;

            // tbUncheck
            tbUncheck.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbUncheck.Image = (System.Drawing.Image)resources.GetObject("tbUncheck.Image");
            tbUncheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbUncheck.Name = "tbUncheck";
            tbUncheck.Size = new System.Drawing.Size(23, 22);
            tbUncheck.Text = "Uncheck Selected";
            tbUncheck.Click += tbSearch_Click;

            // toolStripLabel1
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new System.Drawing.Size(37, 22);
            toolStripLabel1.Text = "          ";

            // pnlOptions
            pnlOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlOptions.Controls.Add(lstParams);
            pnlOptions.Controls.Add(pbOutput);
            pnlOptions.Controls.Add(btnSaveExport);
            pnlOptions.Controls.Add(lblSaveInfo);
            pnlOptions.Controls.Add(pbSaveExport);
            pnlOptions.Controls.Add(pbOptions);
            pnlOptions.Controls.Add(Label6);
            pnlOptions.Controls.Add(lblInteractiveInfo);
            pnlOptions.Controls.Add(Label4);
            pnlOptions.Controls.Add(udTimeout);
            pnlOptions.Controls.Add(chkIgnoreErrors);
            pnlOptions.Controls.Add(btnBrowse);
            pnlOptions.Controls.Add(txtDestination);
            pnlOptions.Controls.Add(Label2);
            pnlOptions.Controls.Add(chkInteractive);
            pnlOptions.Location = new System.Drawing.Point(0, 60);
            pnlOptions.Name = "pnlOptions";
            pnlOptions.Size = new System.Drawing.Size(694, 415);
            pnlOptions.TabIndex = 17;
            pnlOptions.Visible = false;

            // lstParams
            lstParams.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstParams.Location = new System.Drawing.Point(71, 168);
            lstParams.Name = "lstParams";
            lstParams.Size = new System.Drawing.Size(529, 138);
            lstParams.TabIndex = 24;

            // pbOutput
            pbOutput.Location = new System.Drawing.Point(33, 18);
            pbOutput.Name = "pbOutput";
            pbOutput.Size = new System.Drawing.Size(32, 32);
            pbOutput.TabIndex = 35;
            pbOutput.TabStop = false;

            // btnSaveExport
            btnSaveExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSaveExport.Location = new System.Drawing.Point(520, 348);
            btnSaveExport.Name = "btnSaveExport";
            btnSaveExport.Size = new System.Drawing.Size(80, 24);
            btnSaveExport.TabIndex = 25;
            btnSaveExport.Text = "&Save...";
            btnSaveExport.UseVisualStyleBackColor = true;
            btnSaveExport.Click += btnSaveExport_Click;

            // lblSaveInfo
            lblSaveInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblSaveInfo.Location = new System.Drawing.Point(72, 323);
            lblSaveInfo.Name = "lblSaveInfo";
            lblSaveInfo.Size = new System.Drawing.Size(528, 29);
            lblSaveInfo.TabIndex = 31;
            lblSaveInfo.Text = "info...";

            // pbSaveExport
            pbSaveExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pbSaveExport.Location = new System.Drawing.Point(33, 323);
            pbSaveExport.Name = "pbSaveExport";
            pbSaveExport.Size = new System.Drawing.Size(32, 32);
            pbSaveExport.TabIndex = 33;
            pbSaveExport.TabStop = false;

            // pbOptions
            pbOptions.Location = new System.Drawing.Point(33, 81);
            pbOptions.Name = "pbOptions";
            pbOptions.Size = new System.Drawing.Size(32, 32);
            pbOptions.TabIndex = 20;
            pbOptions.TabStop = false;

            // Label6
            Label6.AutoSize = true;
            Label6.Location = new System.Drawing.Point(378, 135);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(47, 13);
            Label6.TabIndex = 12;
            Label6.Text = "seconds";

            // lblInteractiveInfo
            lblInteractiveInfo.Location = new System.Drawing.Point(292, 88);
            lblInteractiveInfo.Name = "lblInteractiveInfo";
            lblInteractiveInfo.Size = new System.Drawing.Size(308, 31);
            lblInteractiveInfo.TabIndex = 11;
            lblInteractiveInfo.Text = "info...";

            // Label4
            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(71, 135);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(194, 13);
            Label4.TabIndex = 22;
            Label4.Text = "You can specify the connection &timeout";

            // udTimeout
            udTimeout.Location = new System.Drawing.Point(292, 133);
            udTimeout.Maximum = 10800;
            udTimeout.Minimum = 100;
            udTimeout.Name = "udTimeout";
            udTimeout.Size = new System.Drawing.Size(80, 20);
            udTimeout.TabIndex = 23;
            udTimeout.TextAlign = HorizontalAlignment.Right;
            udTimeout.Value = 100;

            // chkIgnoreErrors
            chkIgnoreErrors.AutoSize = true;
            chkIgnoreErrors.Enabled = false;
            chkIgnoreErrors.Location = new System.Drawing.Point(89, 104);
            chkIgnoreErrors.Name = "chkIgnoreErrors";
            chkIgnoreErrors.Size = new System.Drawing.Size(161, 17);
            chkIgnoreErrors.TabIndex = 21;
            chkIgnoreErrors.Text = "On error ign&ore and continue";
            chkIgnoreErrors.UseVisualStyleBackColor = true;

            // btnBrowse
            btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowse.Location = new System.Drawing.Point(520, 58);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(80, 24);
            btnBrowse.TabIndex = 19;
            btnBrowse.Text = "&Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;

            // txtDestination
            txtDestination.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDestination.AutoCompleteSource = AutoCompleteSource.FileSystem;
            txtDestination.Location = new System.Drawing.Point(71, 35);
            txtDestination.Name = "txtDestination";
            txtDestination.Size = new System.Drawing.Size(529, 20);
            txtDestination.TabIndex = 2;
            txtDestination.GotFocus += txtDestination_GotFocus;
            txtDestination.LostFocus += txtDestination_LostFocus;

            // Label2
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(68, 19);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(159, 13);
            Label2.TabIndex = 18;
            Label2.Text = "Specify the &destination filename:";

            // chkInteractive
            chkInteractive.AutoSize = true;
            chkInteractive.Location = new System.Drawing.Point(71, 81);
            chkInteractive.Name = "chkInteractive";
            chkInteractive.Size = new System.Drawing.Size(76, 17);
            chkInteractive.TabIndex = 20;
            chkInteractive.Text = "&Interactive";
            chkInteractive.UseVisualStyleBackColor = true;
            chkInteractive.CheckedChanged += chkInteractive_CheckedChanged;

            // frmExportWiz
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(694, 517);
            Controls.Add(btnBack);
            Controls.Add(btnCancel);
            Controls.Add(btnNext);
            Controls.Add(Separator2);
            Controls.Add(pnlBanner);
            Controls.Add(pnlMain);
            Controls.Add(pnlOptions);
            Controls.Add(pnlData);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(710, 556);
            Name = "frmExportWiz";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Export Wizard";
            FormClosing += frmExportWiz_FormClosing;
            FormClosed += frmExportWiz_FormClosed;
            Load += frmExportWiz_Load;
            HelpRequested += frmExportWiz_HelpRequested;

            pnlBanner.ResumeLayout(false);
            pnlBanner.PerformLayout();
            ((ISupportInitialize)pbWizard).EndInit();
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            pnlInfo.ResumeLayout(false);
            pnlInfo.PerformLayout();
            ((ISupportInitialize)pbInfo).EndInit();
            pnlData.ResumeLayout(false);
            pnlData.PerformLayout();
            ((ISupportInitialize)rptItems).EndInit();
            ((ISupportInitialize)pbClearFilter).EndInit();
            pnlCmds.ResumeLayout(false);
            pnlCmds.PerformLayout();
            tsDataCmds.ResumeLayout(false);
            tsDataCmds.PerformLayout();
            pnlOptions.ResumeLayout(false);
            pnlOptions.PerformLayout();
            ((ISupportInitialize)pbOutput).EndInit();
            ((ISupportInitialize)pbSaveExport).EndInit();
            ((ISupportInitialize)pbOptions).EndInit();
            ((ISupportInitialize)udTimeout).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
