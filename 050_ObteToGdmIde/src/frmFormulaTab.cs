/*
 * Hosts the editing tab for one formula: a grid of its branches, a code editor showing the latest
 * version of the selected branch, and a results tree plus chart for test runs. Edits in the grid,
 * the category box, the description box and the editor are written directly into the in-memory
 * Formula held in _Formula and set _Changed. SaveFormula sends the object returned by
 * _Formula.Clone to the server and reloads the tab from what comes back. RunFormula sends a clone
 * to API.DebugFormula, and ShowResults turns the execution into a formula/branch/step tree whose
 * rows keep their source objects in Tag; ShowStepResults and the sparkline painter then read those
 * tags. IDE commands are routed by focus or by the active docking pane to the grid, the editor or
 * the chart, and the IVersioning members let the shared versioning dialog list, compare, revert
 * and delete versions of the selected branch. The _ByCode flag and the final resets of _Changed
 * keep programmatic loads from counting as user edits.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using Ixbetia.WinACL;
using Ixbetia.WinADL;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;

#endregion

namespace ObteTo.Gdm.Ide
{
    /// <summary>
    ///     Represents a formula window.
    /// </summary>
    internal class frmFormulaTab : IdeFormExt, IVersioning
    {
        /// <summary>
        /// The formula being edited. Grid rows, editor text and the detail boxes all write into it
        /// directly, and RefreshFormula replaces it wholesale after a save or a reload.
        /// </summary>
        private Formula _Formula;
        /// <summary>
        /// Branch of the single selected grid row, or null when zero or several rows are selected.
        /// It is set only in rptItems_SelectionChanged and read by ShowVersions and the IVersioning
        /// members, which therefore depend on exactly one selected row.
        /// </summary>
        private FormulaBranch _SelBranch;
        /// <summary>
        /// Version list handed to the versioning dialog through IVersioning.Versions; filled by
        /// ShowVersions and IVersioning.Refresh.
        /// </summary>
        private List<IVersioningInfo> _Versions;
        /// <summary>
        /// Error list context created in Load. Syntax errors, failed runs and execution warnings
        /// are added to it; it is cleared at the start of each run and when the tab closes.
        /// </summary>
        private ErrorListContext _ErrLstInfo;
        /// <summary>
        /// Row whose first edit request was cancelled by rptItems_RequestEdit; a second request on
        /// that same row is allowed through.
        /// </summary>
        private ReportRow _DelayRow;
        /// <summary>
        /// Whether the user may update this formula, read once in Load from
        /// PolicyControl.CanUpdate. It gates saving, in-place editing, check toggles, the header
        /// row for new branches and the revert option.
        /// </summary>
        private bool _Acquired;
        /// <summary>
        /// Set by user edits and cleared after load, refresh and a successful save. The Changed
        /// property reports it only when _Acquired is also true.
        /// </summary>
        private bool _Changed;
        /// <summary>
        /// Set by IVersioning.Revert so that ShowVersions reloads the formula after the versioning
        /// dialog closes.
        /// </summary>
        private bool _VersionsChanged;
        /// <summary>
        /// True while code rather than the user replaces the editor text, so that
        /// codeEditor1_TextChanged and cmbCategory_TextChanged ignore those changes.
        /// </summary>
        private bool _ByCode;
        /// <summary>
        /// Blocks RunFormula from starting again while a debug run is in progress.
        /// </summary>
        private bool _IsBusy;
        /// <summary>
        /// Chart for run results. It is created in InitializeControls rather than in the designer
        /// code and is docked inside pnlChart.
        /// </summary>
        private SeriesDataChart SeriesDataChart1;

        private System.ComponentModel.IContainer components;
        private ObteTo.Gdm.Extensibility.CodeEditorExt codeEditor1;
        private System.Windows.Forms.Panel pnlBase;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        private ObteTo.Gdm.Controls.CaptionBar cbFormula;
        private System.Windows.Forms.Panel pnlDetails;
        internal AxXtremeReportControl.AxReportControl rptItems;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Panel pnlOutput;
        internal AxXtremeDockingPane.AxDockingPane DkPane2;
        private System.Windows.Forms.Panel pnlChart;
        private System.Windows.Forms.Panel pnlResults;
        internal AxXtremeReportControl.AxReportControl rptResults;

        /// <summary>
        ///     Gets a value indicating whether the formula has unsaved changes that may be saved.
        /// </summary>
        /// <value><b>True</b> if there are changes and updating is permitted; otherwise, <b>false</b>.</value>
        [Browsable(false)]
        public override bool Changed => _Changed && _Acquired;

        /// <summary>
        ///     Gets an array of numbers for each stage of execution.
        /// </summary>
        private double[] _StepTime = new double[0];

        /// <summary>
        ///     Gets the target <see cref="ObteTo.Gdm.Base.RangeUri" />.
        /// </summary>
        private RangeUri _Range = new RangeUri(RangeKind.Series);


        /// <summary>
        /// InitializeControls must run after InitializeComponent because it adds the chart to
        /// pnlChart, which the designer code creates. The formula is only stored here; nothing is
        /// displayed until the Load handler calls ShowFormula and LoadBranches.
        /// </summary>
        public frmFormulaTab(Formula formula)
        {
            InitializeComponent();
            InitializeControls();

            _Formula = formula;
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     <b>True</b> if managed resources should be disposed; otherwise, <b>false</b>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. base.Dispose runs whether disposing is
            // true or false.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormulaTab));
            codeEditor1 = new ObteTo.Gdm.Extensibility.CodeEditorExt();
            pnlBase = new System.Windows.Forms.Panel();
            DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            cbFormula = new ObteTo.Gdm.Controls.CaptionBar();
            pnlDetails = new System.Windows.Forms.Panel();
            txtDescription = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            cmbCategory = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            rptItems = new AxXtremeReportControl.AxReportControl();
            pnlOutput = new System.Windows.Forms.Panel();
            DkPane2 = new AxXtremeDockingPane.AxDockingPane();
            pnlChart = new System.Windows.Forms.Panel();
            pnlResults = new System.Windows.Forms.Panel();
            rptResults = new AxXtremeReportControl.AxReportControl();
            this.pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(DkPane1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rptItems)).BeginInit();
            this.pnlOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(DkPane2)).BeginInit();
            this.pnlResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rptResults)).BeginInit();
            this.SuspendLayout();
            //
            //codeEditor1
            //
            this.codeEditor1.Changed = false;
            this.codeEditor1.Location = new System.Drawing.Point(12, 233);
            this.codeEditor1.Name = "codeEditor1";
            this.codeEditor1.OverwriteMode = false;
            this.codeEditor1.Size = new System.Drawing.Size(751, 292);
            this.codeEditor1.TabIndex = 0;
            this.codeEditor1.SelectionChanged += new System.EventHandler(this.codeEditor1_SelectionChanged);
            this.codeEditor1.TextChanged += new System.EventHandler(this.codeEditor1_TextChanged);
            this.codeEditor1.GotFocus += new System.EventHandler(this.codeEditor1_GotFocus);
            //
            //pnlBase
            //
            this.pnlBase.Controls.Add(this.DkPane1);
            this.pnlBase.Location = new System.Drawing.Point(928, 32);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(44, 48);
            this.pnlBase.TabIndex = 5;
            //
            //DkPane1
            //
            DkPane1.Enabled = true;
            DkPane1.Location = new System.Drawing.Point(3, 3);
            DkPane1.Name = "DkPane1";
            DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            DkPane1.Size = new System.Drawing.Size(24, 24);
            DkPane1.TabIndex = 0;
            //
            //cbFormula
            //
            this.cbFormula.BottomBorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.cbFormula.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbFormula.EndColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.cbFormula.Image = null;
            this.cbFormula.InfoText = null;
            this.cbFormula.InfoTextVisible = true;
            this.cbFormula.Location = new System.Drawing.Point(0, 0);
            this.cbFormula.Name = "cbFormula";
            this.cbFormula.Size = new System.Drawing.Size(984, 26);
            this.cbFormula.StartColor = System.Drawing.Color.White;
            this.cbFormula.TabIndex = 4;
            this.cbFormula.Text = "Formula";
            this.cbFormula.TopBorderColor = System.Drawing.Color.White;
            //
            //pnlDetails
            //
            this.pnlDetails.Controls.Add(this.txtDescription);
            this.pnlDetails.Controls.Add(this.label3);
            this.pnlDetails.Controls.Add(this.cmbCategory);
            this.pnlDetails.Controls.Add(this.label1);
            this.pnlDetails.Controls.Add(this.rptItems);
            this.pnlDetails.Location = new System.Drawing.Point(12, 32);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(751, 195);
            this.pnlDetails.TabIndex = 6;
            //
            //txtDescription
            //
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(336, 6);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(410, 20);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.TextChanged += new System.EventHandler(this.cmbCategory_TextChanged);
            //
            //label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(262, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Description:";
            //
            //cmbCategory
            //
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(66, 5);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(182, 21);
            this.cmbCategory.TabIndex = 1;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_TextChanged);
            this.cmbCategory.TextChanged += new System.EventHandler(this.cmbCategory_TextChanged);
            //
            //label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Category:";
            //
            //rptItems
            //
            rptItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            rptItems.Location = new System.Drawing.Point(6, 32);
            rptItems.Name = "rptItems";
            rptItems.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptItems.OcxState")));
            rptItems.Size = new System.Drawing.Size(740, 158);
            rptItems.TabIndex = 4;
            rptItems.SelectionChanged += new System.EventHandler(this.rptItems_SelectionChanged);
            rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
            rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
            rptItems.ValueChanged += new AxXtremeReportControl._DReportControlEvents_ValueChangedEventHandler(this.rptItems_ValueChanged);
            rptItems.InplaceButtonDown += new AxXtremeReportControl._DReportControlEvents_InplaceButtonDownEventHandler(this.rptItems_InplaceButtonDown);
            rptItems.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptItems_MouseDownEvent);
            rptItems.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptItems_MouseUpEvent);
            rptItems.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptItems_DrawItem);
            rptItems.RequestEdit += new AxXtremeReportControl._DReportControlEvents_RequestEditEventHandler(this.rptItems_RequestEdit);
            rptItems.ValueChanging += new AxXtremeReportControl._DReportControlEvents_ValueChangingEventHandler(this.rptItems_ValueChanging);
            rptItems.BeginEdit += new AxXtremeReportControl._DReportControlEvents_BeginEditEventHandler(this.rptItems_BeginEdit);
            rptItems.ItemButtonClick += new AxXtremeReportControl._DReportControlEvents_ItemButtonClickEventHandler(this.rptItems_ItemButtonClick);
            rptItems.SelectionChanging += new AxXtremeReportControl._DReportControlEvents_SelectionChangingEventHandler(this.rptItems_SelectionChanging);
            //
            //pnlOutput
            //
            this.pnlOutput.Controls.Add(this.DkPane2);
            this.pnlOutput.Location = new System.Drawing.Point(928, 86);
            this.pnlOutput.Name = "pnlOutput";
            this.pnlOutput.Size = new System.Drawing.Size(44, 48);
            this.pnlOutput.TabIndex = 7;
            //
            //DkPane2
            //
            DkPane2.Enabled = true;
            DkPane2.Location = new System.Drawing.Point(3, 3);
            DkPane2.Name = "DkPane2";
            DkPane2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane2.OcxState")));
            DkPane2.Size = new System.Drawing.Size(24, 24);
            DkPane2.TabIndex = 1;
            //
            //pnlChart
            //
            this.pnlChart.Location = new System.Drawing.Point(332, 531);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Size = new System.Drawing.Size(431, 195);
            this.pnlChart.TabIndex = 8;
            //
            //pnlResults
            //
            this.pnlResults.Controls.Add(this.rptResults);
            this.pnlResults.Location = new System.Drawing.Point(12, 531);
            this.pnlResults.Name = "pnlResults";
            this.pnlResults.Size = new System.Drawing.Size(314, 195);
            this.pnlResults.TabIndex = 9;
            //
            //rptResults
            //
            this.rptResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptResults.Location = new System.Drawing.Point(0, 0);
            this.rptResults.Name = "rptResults";
            this.rptResults.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptResults.OcxState")));
            this.rptResults.Size = new System.Drawing.Size(314, 195);
            this.rptResults.TabIndex = 5;
            this.rptResults.SelectionChanged += new System.EventHandler(this.rptResults_SelectionChanged);
            this.rptResults.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptResults_MouseUpEvent);
            this.rptResults.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptResults_DrawItem);
            //
            //frmFormulaTab
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(984, 762);
            this.Controls.Add(this.pnlResults);
            this.Controls.Add(this.pnlChart);
            this.Controls.Add(this.pnlOutput);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.pnlBase);
            this.Controls.Add(this.cbFormula);
            this.Controls.Add(this.codeEditor1);
            this.Name = "frmFormulaTab";
            this.Text = "Formula";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            base.IdeStatusPaneDoubleClick += new IdeStatusPaneEventHandler(this.frmFormulaTab_IdeStatusPaneDoubleClick);
            base.IdeCmdUpdate += new IdeCmdUpdateEventHandler(this.frmFormulaTab_IdeCmdUpdate);
            base.IdeCmdExecute += new IdeCmdExecuteEventHandler(this.frmFormulaTab_IdeCmdExecute);
            base.IdeSettingsChanged += new OnSettingPageEventHandler(this.frmFormulaTab_IdeSettingsChanged);
            base.IdeInitiate += new EventHandler(this.frmFormulaTab_IdeInitiate);
            base.IdeInitialized += new EventHandler(this.frmFormulaTab_IdeInitialized);
            base.IdeErrorListDoubleClick += new ErrorListEventHandler(this.frmFormulaTab_IdeErrorListDoubleClick);
            base.IdeOverwriteModeChanged += new EventHandler(this.frmFormulaTab_IdeOverwriteModeChanged);
            base.IdeChildActivate += new EventHandler(this.frmFormulaTab_IdeChildActivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFormulaTab_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFormulaTab_FormClosed);
            this.Load += new System.EventHandler(this.frmFormulaTab_Load);
            this.Shown += new System.EventHandler(this.frmFormulaTab_Shown);
            this.pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(DkPane1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(rptItems)).EndInit();
            this.pnlOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(DkPane2)).EndInit();
            this.pnlResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rptResults)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Runs the formula.
        /// </summary>
        /// <param name="showParams">
        ///     <b>True</b> if the formula parameters should be shown; otherwise, <b>false</b>.
        /// </param>
        private void RunFormula(bool showParams)
        {
            // A Run or Refresh request that arrives while a run is active is dropped, not queued.
            if (_IsBusy)
            {
                return;
            }

            // Errors and warnings from earlier attempts are removed before every attempt,
            // including one that stops at the syntax check.
            _ErrLstInfo.Clear();

            var syntaxErrors = codeEditor1.GetSyntaxErrors().Select(p =>
                new ErrorListView.ErrorItem(p.Value, p.Key.Y + 1, p.Key.X + 1, ErrorKind.Error)).ToArray();

            // Any syntax error stops the run before the server is contacted, and the error list is
            // brought into view.
            if (syntaxErrors.Length > 0)
            {
                _ErrLstInfo.AddRange(syntaxErrors);
                ErrorList.Show();
                return;
            }

            // Everything from validation to showing results sits in a try block whose catch
            // discards any exception. A failure leaves the results grid and chart in whatever
            // state they reached, and execution continues at the reset of _IsBusy.
            try
            {
                // Validation and the reason stamping run on the object returned by Clone rather
                // than on _Formula. For a debug run the editor's change marker is replaced with an
                // empty reason.
                var formula = _Formula.Clone();
                formula.Validate();
                SetReason(formula, string.Empty);

                // A run needs at least one branch that has versions and whose latest version has
                // non-empty content. Otherwise an informational message is shown and nothing is
                // executed.
                if (!formula.Branches.Any(b => b.HasVersions && !string.IsNullOrEmpty(b.GetLatestVersion().Content)))
                {
                    TaskDialog.Show(ResModule.LoadResString(247), TaskDialogIcon.Information, TaskDialogButton.OK);
                    return;
                }

                // Stays empty unless parameters are prompted for and the prompt is confirmed; the
                // debug call then receives them.
                var propItems = new PropertyItems();

                // prompt for Formula parameters
                if (showParams)
                {
                    // Only Ctrl+Refresh, and the chart's range command with Ctrl held, pass true
                    // for showParams.
                    var parameters = formula.GetParameters();

                    if (parameters.Count > 0)
                    {
                        foreach (var parameter in parameters)
                        {
                            // Each parameter is reset to its default before the dialog opens, so
                            // values entered for an earlier run are not carried over.
                            parameter.Value = parameter.DefaultValue;
                        }

                        // If the dialog is not confirmed, the run still continues, but without
                        // parameters.
                        if (Data.ShowEditFormulaParameters(parameters, false, MdiOwner) == DialogResult.OK)
                        {
                            // Only parameters that are not empty after editing are wrapped as
                            // PropertyItem values and passed on.
                            propItems.AddRange(parameters.Where(p => !p.IsEmpty()).Select(p => new PropertyItem(p)));
                        }
                    }
                }

                using (new WaitCursor())
                {
                    // _IsBusy is raised only once the run is committed, so the early returns above
                    // never leave it set.
                    _IsBusy = true;

                    // The run targets the range in _Range. It starts as a default series range and
                    // is replaced through the chart's range command in
                    // SeriesDataChart1_CmdExecute.
                    var execution = API.DebugFormula(formula, propItems, _Range.GetOriginalUri());

                    // Old results and chart series are cleared only after the debug call returns,
                    // so a failed call also leaves them empty.
                    ClearResults();
                    SeriesDataChart1.ClearAll();

                    // A null execution means the call failed; its exception, if the API recorded
                    // one, is listed as an error. Exceptions carried inside a returned execution
                    // are listed later by ShowResults as warnings.
                    if (execution != null)
                    {
                        ShowResults(execution);
                    }
                    else if (this.API.HasException)
                    {
                        _ErrLstInfo.Add(this.API.Exception, ErrorKind.Error);
                    }
                }
            }
            catch
            { // just as a safeguard
            }

            // Reached after normal completion and after any swallowed exception. The return inside
            // the try happens before _IsBusy is raised, so the flag is false on every exit.
            _IsBusy = false;
        }

        /// <summary>
        ///     Saves the <see cref="Formula" />.
        /// </summary>
        /// <returns><b>True</b> if successful; otherwise, <b>false</b>.</returns>
        private bool SaveFormula()
        {
            // Category and description are written into _Formula first. An empty category aborts
            // the save before the policy check or the reason prompt.
            if (!CommitDetails())
            {
                return false;
            }

            // The policy is checked again here, even though the Save command's update handler
            // already disables saving for formulas without update rights.
            if (!PolicyControl.CanUpdate(_Formula.Uri))
            {
                ErrorDialog.Show(GenericError.UpdateDenied, _Formula.Uri);
                return false;
            }

            // The user must enter a reason and press Save. Any other button ends the save and
            // leaves _Changed set.
            var reason =
                Types.ShowReasonDialog(
                    new ReasonDialogInfo(ResModule.LoadResString(244, _Formula.Name),
                        TaskDialogButton.Save | TaskDialogButton.Cancel), this);

            // Returning false here is what FormClosing uses to keep the tab open when the user
            // backs out of the reason prompt.
            if (reason.Button != TaskDialogButton.Save)
            {
                return false;
            }

            using (new WaitCursor())
            {
                // The clone is validated, stamped with the reason and sent. UpdateFormula takes it
                // by ref, so the refresh below uses whatever object the call leaves in that
                // variable.
                var formula = _Formula.Clone();
                formula.Validate();
                SetReason(formula, reason.Reason);

                // On failure nothing is reset, so the tab keeps its unsaved state and the Save
                // command stays enabled.
                if (!ManagedAPI.UpdateFormula(ref formula))
                {
                    return false;
                }

                _Changed = false;
                // Branches are sorted before RefreshFormula replaces _Formula with this object and
                // rebuilds the grid and detail boxes. RefreshFormula clears _Changed again after
                // its controls raise their change events.
                formula.Branches.Sort();
                RefreshFormula(formula);
            }

            return true;
        }

        /// <summary>
        ///     Commits the Formula details.
        /// </summary>
        /// <returns><b>True</b> if successful; otherwise, <b>false</b>.</returns>
        private bool CommitDetails()
        {
            // The category is stored as typed, without trimming, while the description is trimmed.
            // Both are stored even when the method then returns false.
            _Formula.Category = cmbCategory.Text;
            _Formula.Description = Strings.Trim(txtDescription.Text);

            // The only check is that the category is not null or empty; whitespace-only text
            // passes because it is not trimmed.
            if (!string.IsNullOrEmpty(_Formula.Category))
            {
                return true;
            }

            // Shows a warning and moves focus back to the category box so it can be filled in.
            TaskDialog.Show(ResModule.LoadResString(243), TaskDialogIcon.Warning, TaskDialogButton.OK);
            cmbCategory.Focus();

            return false;
        }

        /// <summary>
        ///     Sets the reason to the formula versions.
        /// </summary>
        /// <param name="formula">The target <see cref="Formula" />.</param>
        /// <param name="reason">The reason for change.</param>
        private static void SetReason(Formula formula, string reason)
        {
            // Only versions whose reason is exactly the marker "·", compared ordinally, are
            // changed. codeEditor1_TextChanged writes that marker on the version being edited, so
            // a save replaces it with the user's reason and a debug run replaces it with an empty
            // string. Versions with any other reason keep it.
            foreach (var ver in formula.Branches.SelectMany(b => b.Versions).Where(v => string.CompareOrdinal(v.ModifiedReason, "·") == 0))
            {
                ver.ModifiedReason = reason;
            }
        }

        /// <summary>
        ///     Shows the results of a <see cref="RunFormula" /> operation.
        /// </summary>
        /// <param name="execution">The resulting <see cref="FormulaExecution" />.</param>
        private void ShowResults(FormulaExecution execution)
        {
            // Builds a three-level tree: one formula record, one child per executed branch and one
            // grandchild per labelled step. Each record has icon, label, value, result and time
            // items, in the order of rptResults columns 0 to 4.
            var recFormula = rptResults.Records.Add();
            recFormula.AddItem(string.Empty).Icon = (int) FileIcon.VeldeliaFormula;
            // name
            recFormula.AddItem(Strings.Trim(_Formula.Name));
            // value
            recFormula.AddItem(string.Empty);
            // results
            recFormula.AddItem(string.Empty);
            // time
            recFormula.AddItem(execution.Time);

            // Collects every step's time across all branches, in branch order. For example, two
            // branches with three and two steps give five values. The array feeds the sparkline
            // drawn in the formula row by rptResults_DrawItem.
            var timeList = new List<double>();

            // the branches
            foreach (var b in execution.Branches)
            {
                // Branch records put the branch's Range text in the value column and leave the
                // result column empty.
                var recBranch = recFormula.Childs.Add();
                recBranch.AddItem(string.Empty).Icon = (int) GlobalIcon.Branch;
                // name
                recBranch.AddItem(Strings.Trim(b.Name));
                // version
                recBranch.AddItem(Strings.Trim(b.Range));
                // results
                recBranch.AddItem(string.Empty);
                // time
                recBranch.AddItem(b.Time);

                foreach (var li in b.LabelItems)
                {
                    // A step is labelled by its own label, or by its type in lower case when it
                    // has no label.
                    var recStep = recBranch.Childs.Add();
                    recStep.AddItem(string.Empty).Icon = (int) FileIcon.VeldeliaStep;
                    // label or type
                    recStep.AddItem(Strings.Trim(string.IsNullOrEmpty(li.Label)
                        ? Strings.LCase(li.Type)
                        : li.Label));
                    // value
                    recStep.AddItem(Strings.Trim(li.Value));

                    // The result column is chosen from the class name parsed out of the step's
                    // JSON result: a prefixed type name is shown in square brackets, a
                    // DataProperty gets special handling, and anything else shows the result type
                    // text.
                    var type = Strings.Trim(BaseGlobals.ParseJsonClassName(li.Result));

                    // The "Veldelia" prefix is five characters long. For example,
                    // "VeldeliaNumericSeries" is shown as "[NumericSeries]".
                    if (type.StartsWith("Veldelia"))
                    {
                        // truncate the Veldelia prefix and append square brackets 
                        recStep.AddItem("[" + type.Substring(5) + "]");
                    }
                    else
                    {
                        // A DataProperty result, matched ignoring case, is shown as "name: value".
                        // If parsing throws or returns null, the plain result type text is shown
                        // instead.
                        if (string.Compare(type, "DataProperty", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            try
                            {
                                var dp = BaseGlobals.ConvertFromJson<DataProperty>(li.Result);
                                recStep.AddItem(dp != null
                                    ? dp.Name + ": " + dp.Value
                                    : Strings.Trim(li.ResultType));
                            }
                            catch
                            {
                                recStep.AddItem(Strings.Trim(li.ResultType));
                            }
                        }
                        else
                        {
                            // the returned object
                            recStep.AddItem(Strings.Trim(li.ResultType));
                        }
                    }

                    // time
                    recStep.AddItem(li.Time);
                    timeList.Add(li.Time);
                    // Each record's Tag holds its source object (step, branch or execution).
                    // rptResults_SelectionChanged passes that Tag to ShowStepResults, and
                    // rptResults_DrawItem uses it to find the formula row.
                    recStep.Tag = li;
                }

                // Branch rows are expanded so their steps are visible without a click.
                recBranch.Expanded = true;
                recBranch.Tag = b;
            }

            // Replaces the previous run's times; ClearResults also empties them before each run.
            _StepTime = timeList.ToArray();
            recFormula.Tag = execution;
            recFormula.Expanded = true;

            // Populate must run after all records and tags are set, or the new tree does not
            // appear.
            rptResults.Populate();

            // Exceptions inside a returned execution are listed as warnings: the one on the run
            // itself and the one on its result model.
            if (execution.HasException)
            {
                _ErrLstInfo.Add(execution.Exception, ErrorKind.Warning);
            }

            if (execution.Result != null && execution.Result.HasException)
            {
                _ErrLstInfo.Add(execution.Result.Exception, ErrorKind.Warning);
            }
        }

        /// <summary>
        ///     Shows the step results in the context of an <see cref="ChartViewer" />.
        /// </summary>
        /// <param name="data">The <see cref="FormulaExecution" /> data.</param>
        private void ShowStepResults(object data)
        {
            // Null data (no row or more than one row selected) returns before the chart is
            // cleared, so the previous chart remains.
            if (data == null)
            {
                return;
            }

            // The model comes from the execution result or the branch result. For a step it is
            // built from the JSON result only when the step's result type is exactly
            // VeldeliaNumericSeries; other steps leave it null.
            NormeZa model = null;

            if (data is FormulaExecution)
            {
                model = ((FormulaExecution) data).Result;
            }
            else if (data is FormulaExecutionBranch)
            {
                model = ((FormulaExecutionBranch) data).Result;
            }
            else if (data is FormulaLabelItem li)
            {
                // step
                if (string.CompareOrdinal(li.ResultType, "VeldeliaNumericSeries") == 0)
                {
                    model = new NormeZa(BaseGlobals.ConvertFromJson<NumericSeries>(li.Result));                
                }
            }

            // The chart is cleared for every non-null selection, so selecting a step with another
            // result type leaves it empty.
            SeriesDataChart1.ClearAll();

            // A missing model, or one carrying an exception, is not drawn.
            if (model == null || model.HasException)
            {
                return;
            }

            // The model is tagged with the formula's URI and a fixed permissions value before the
            // chart receives it.
            model.Properties.SetValue("ModelUri", _Formula.Uri);
            model.Properties.SetValueAsInteger("Permissions", 63);

            SeriesDataChart1.AddModel(model);
        }

        /// <summary>
        ///     Clears the results grid.
        /// </summary>
        private void ClearResults()
        {
            // Deletes the tree, repaints the empty grid and drops the step times so no stale
            // sparkline can be drawn.
            rptResults.Records.DeleteAll();
            rptResults.Populate();
            _StepTime = new double[0];
        }

        /// <summary>
        ///     Adds a new branch with a unique name.
        /// </summary>
        private void AddBranch()
        {
            // The grid takes focus before the header record's cells are read.
            rptItems.Focus();

            // The new branch's name, description and effective date are read from items 3, 4 and 5
            // of the single header record created in Load.
            var recH = rptItems.HeaderRecords.get_Record(0);
            var branchName = Strings.Trim(recH[3].Value.ToString());
            // A date that fails to parse becomes DateTime.MinValue, which is then tested with
            // IsMissing.
            var effectiveDate = DateTime.TryParse(recH[5].Value.ToString(), out var dt) ? dt : DateTime.MinValue;

            // A branch is added only when there is both a name and a date. When both are missing,
            // the name message is shown because that case is tested first.
            if (!string.IsNullOrEmpty(branchName) && !effectiveDate.IsMissing())
            {
                // A name already in _Formula.Branches is rejected with a message, and the header
                // keeps its values so they can be corrected.
                if (!_Formula.Branches.Contains(branchName))
                {
                    // The new branch starts enabled and takes this formula's Id and Uri.
                    var branch = new FormulaBranch
                    {
                        FormulaId = _Formula.Id,
                        Uri = _Formula.Uri,
                        Name = branchName,
                        Description = Strings.Trim(recH[4].Value.ToString()),
                        IsEnabled = true,
                        EffectiveDate = effectiveDate
                    };
                    // Each new branch gets one empty version, so later calls to GetLatestVersion
                    // during selection, editing and running have a version to return.
                    branch.Versions.Add(new FormulaVersion {BranchId = branch.Id, Uri = branch.Uri});
                    _Formula.Branches.Add(branch);

                    // The row uses the same item layout that LoadBranches builds, with the branch
                    // stored in Tag for later lookups.
                    var recB = rptItems.Records.Add();
                    // + icon
                    recB.AddItem(string.Empty).Icon = (int) GlobalIcon.Branch;
                    // checked (enabled/disabled) icon
                    recB.AddItem(string.Empty).Icon = branch.IsEnabled ? (int) CheckIcon.ItemChecked : (int) CheckIcon.ItemUnchecked;
                    // id
                    recB.AddItem(branch.Id);
                    // name
                    recB.AddItem(branch.Name);
                    // description
                    recB.AddItem(Strings.Trim(branch.Description));
                    // effective date
                    recB.AddItem(branch.EffectiveDate, GlobalSettings.ShortDateFormat, "Not Set", "Effective Date");
                    // property icon
                    recB.AddItem(string.Empty).Icon = (int) ShellIcon.Info;
                    // tag (object)
                    recB.Tag = branch;

                    // The grid is repopulated and the new row is selected.
                    rptItems.Populate();
                    rptItems.SelectRow(recB);

                    // clear fields
                    recH[3].Value = string.Empty;
                    // The header fields are reset so the next branch starts blank, with the date
                    // cell showing its Not Set text.
                    recH[4].Value = string.Empty;
                    recH[5].SetValue(DateTime.MinValue, GlobalSettings.ShortDateFormat, "Not Set");

                    // Adding a branch counts as an unsaved change.
                    _Changed = true;
                }
                else
                {
                    TaskDialog.Show(ResModule.LoadResString(241), TaskDialogIcon.Information, TaskDialogButton.OK);
                }
            }
            else if (string.IsNullOrEmpty(branchName))
            {
                // No name was entered, so an informational message is shown.
                TaskDialog.Show(ResModule.LoadResString(242), TaskDialogIcon.Information, TaskDialogButton.OK);
            }
            else if (effectiveDate.IsMissing())
            {
                // A name was given but the date is missing or could not be parsed.
                TaskDialog.Show(ResModule.LoadResString(248), TaskDialogIcon.Information, TaskDialogButton.OK);
            }

            // Whatever the outcome, editing restarts on the header row's name cell so the next
            // name can be typed straight away.
            rptItems.Select();
            rptItems.EditItem(rptItems.HeaderRows.get_Row(0), rptItems.Columns.Find(3));
        }

        /// <summary>
        ///     Shows the properties dialog for the <see cref="FormulaBranch" />.
        /// </summary>
        /// <param name="row">The targetted row.</param>
        private void ShowProperties(ReportRow row)
        {
            // The row's Tag must hold a FormulaBranch. The edit dialog is opened read-only when
            // update rights were not acquired.
            var branch = row.Record.Tag as FormulaBranch;

            if (Data.ShowEditFormulaBranch(_Formula, branch, !_Acquired, null) != DialogResult.OK)
            {
                return;
            }

            // After OK, the check icon, name, description and date cells are rewritten from the
            // branch the dialog changed, so the row matches the model.
            var rec = row.Record;

            rec[1].Icon = (int) (branch.IsEnabled ? CheckIcon.ItemChecked : CheckIcon.ItemUnchecked);
            rec[3].Value = branch.Name;
            rec[4].Value = branch.Description;
            // effective date
            rec[5].SetValue(branch.EffectiveDate, GlobalSettings.ShortDateFormat, "Not Set");

            rptItems.Populate();

            // Any confirmed properties dialog counts as a change, even if no value differs.
            _Changed = true;
        }

        /// <summary>
        ///     Updates changes made to the <see cref="FormulaBranch" />.
        /// </summary>
        /// <param name="e">The <see cref="_DReportControlEvents_ValueChangedEvent">ValueChangedEvent</see> data.</param>
        private void UpdateBranch(_DReportControlEvents_ValueChangedEvent e)
        {
            // rename, description, effdt

            var rec = e.row.Record;
            // Every editable field is read back from the record, not only the changed column, so
            // the branch always mirrors its row.
            var branch = rec.Tag as FormulaBranch;

            branch.IsEnabled = rec[1].Icon == (int) CheckIcon.ItemChecked;
            branch.Name = rec[3].Value.ToString();
            branch.Description = rec[4].Value.ToString();
            // A date that does not parse is stored as DateTime.MinValue.
            branch.EffectiveDate = DateTime.TryParse(rec[5].Value.ToString(), out var effdt) ? effdt : DateTime.MinValue;
            rptItems.Populate();

            _Changed = true;
        }

        /// <summary>
        ///     Deletes the selected <see cref="FormulaBranch" />.
        /// </summary>
        private void DeleteBranch()
        {
            // The confirmation comes first; the default-branch check follows, so declining never
            // reaches that check.
            if (
                TaskDialog.Show(ResModule.LoadResString(245), TaskDialogIcon.Question, TaskDialogButton.Yes |
                                                                                           TaskDialogButton.No) !=
                TaskDialogButton.Yes)
            {
                return;
            }

            // delete versions and branch
            var branch = rptItems.GetSelItem<FormulaBranch>();

            // The default branch cannot be removed. The user is told so only after confirming.
            if (branch.IsDefault)
            {
                TaskDialog.Show(ResModule.LoadResString(246), TaskDialogIcon.Error, TaskDialogButton.OK);
                return;
            }

            // The branch is removed from the model first and then from the grid.
            _Formula.Branches.Remove(branch);

            rptItems.ExecSelCmd(ListSelectMethod.Remove);

            _Changed = true;
            // The selection handler is called directly so that _SelBranch and the editor text
            // match the new selection.
            rptItems_SelectionChanged(rptItems, EventArgs.Empty);
        }

        /// <summary>
        ///     Validates the value changing event for <see cref="FormulaBranch" />.
        /// </summary>
        /// <param name="e">The <see cref="_DReportControlEvents_ValueChangingEvent">ValueChangingEvent</see> data.</param>
        /// <returns><b>False</b> if validation failed; otherwise, <b>true</b>.</returns>
        private bool ValidateBranch(_DReportControlEvents_ValueChangingEvent e)
        {
            // Column 3 (name): blank names are refused, and so are names equal, ignoring case, to
            // another branch's name.
            if (e.column.ItemIndex == 3)
            {
                if (Strings.Trim(e.newValue.ToString()) == string.Empty)
                {
                    TaskDialog.Show(ResModule.LoadResString(240), TaskDialogIcon.Information, TaskDialogButton.OK);
                    return false;
                }

                var rl = e.row.Record.Tag as FormulaBranch;

                // The branch being edited is skipped, so keeping its own name or changing only its
                // case passes.
                if (_Formula.Branches.FirstOrDefault(p => !p.Equals(rl) &&
                                                          string.Compare(p.Name, e.newValue.ToString(),
                                                              StringComparison.OrdinalIgnoreCase) == 0) != null)
                {
                    TaskDialog.Show(ResModule.LoadResString(241), TaskDialogIcon.Information, TaskDialogButton.OK);
                    return false;
                }
            }
            else if (e.column.ItemIndex == 5)
            {
                // Column 5 (effective date): a value that does not parse becomes MinValue, and
                // only the default branch may keep a missing date.
                var effdt = DateTime.TryParse(e.newValue.ToString(), out var dt) ? dt : DateTime.MinValue;

                if (effdt.IsMissing() && !((FormulaBranch) e.row.Record.Tag).IsDefault)
                {
                    TaskDialog.Show(ResModule.LoadResString(248), TaskDialogIcon.Information, TaskDialogButton.OK);
                    return false;
                }

                // When the date is accepted, the cell is rewritten with the parsed date in the
                // short date format, or with Not Set.
                e.item.SetValue(effdt, GlobalSettings.ShortDateFormat, "Not Set");
            }

            // Other columns are accepted without checks.
            return true;
        }

        /// <summary>
        ///     Loads the branches into the report.
        /// </summary>
        private void LoadBranches()
        {
            // Rebuilds every branch row from _Formula, so grid state such as the current selection
            // is not kept.
            rptItems.Records.DeleteAll();
            rptItems.Populate();

            var fmtStr = GlobalSettings.ShortDateFormat;

            foreach (var b in _Formula.Branches)
            {
                var rec = rptItems.Records.Add();

                // + icon
                rec.AddItem(string.Empty).Icon = (int) GlobalIcon.Branch;

                // checked (enabled/disabled) icon
                if (_Acquired)
                {
                    rec.AddItem(string.Empty).Icon = b.IsEnabled ? (int) CheckIcon.ItemChecked : (int) CheckIcon.ItemUnchecked;
                }
                else
                {
                    // Read-only formulas use the disabled check icons. SetHeaderCheckState
                    // compares only against ItemUnchecked, and the mouse toggles require
                    // _Acquired, so these rows cannot be toggled.
                    rec.AddItem(string.Empty).Icon = b.IsEnabled ? (int) CheckIcon.ItemCheckedDisabled : (int) CheckIcon.ItemUncheckedDisabled;
                }

                // id
                rec.AddItem(b.Id);

                // The default branch's name is shown in bold.
                var name = rec.AddItem(Strings.Trim(b.Name));
                name.Bold = b.IsDefault;
                // The name can be edited in place only when the branch Id is below 1.
                name.Editable = b.Id < 1;
                // description
                rec.AddItem(Strings.Trim(b.Description));
                // effective date
                rec.AddItem(b.EffectiveDate, fmtStr, "Not Set", "Effective Date");

                // property icon
                rec.AddItem(string.Empty).Icon = (int) ShellIcon.Info;

                // tag (object)
                rec.Tag = b;

                // Rows are grayed out when update rights were not acquired.
                if (!_Acquired)
                {
                    rec.SetGrayed(true);
                }

                // Branches without versions get an empty one, so GetLatestVersion has something to
                // return when the row is selected, edited or run.
                if (b.Versions.Count == 0)
                {
                    b.Versions.Add(new FormulaVersion {BranchId = b.Id, Uri = b.Uri});
                }
            }

            rptItems.Populate();

            // The header check box is recomputed, and the selection handler is called directly so
            // _SelBranch and the editor match the rebuilt grid.
            SetHeaderCheckState();
            rptItems_SelectionChanged(rptItems, EventArgs.Empty);
        }

        /// <summary>
        ///     Sets the header check state.
        /// </summary>
        /// <returns>The check state value.</returns>
        private bool SetHeaderCheckState()
        {
            // The header check is on only when there is at least one row and no row shows
            // ItemUnchecked. Three rows with one unchecked give false; an empty grid also gives
            // false.
            var state = true;

            if (rptItems.Records.Count > 0)
            {
                if (rptItems.Records.Cast<ReportRecord>().Any(rc => rc[1].Icon == (int) CheckIcon.ItemUnchecked))
                {
                    state = false;
                }
            }
            else
            {
                state = false;
            }

            // The result is both shown on the header of column 1 and returned.
            rptItems.Columns.Find(1).Icon = state ? (int) CheckIcon.ItemChecked : (int) CheckIcon.ItemUnchecked;

            return state;
        }

        /// <summary>
        ///     Shows the compare dialog for the 2 selected <see cref="FormulaBranch">FormulaBranches</see>.
        /// </summary>
        private void CompareBranches()
        {
            // Expects exactly two selected rows; the DiffEditor command's update handler enables
            // the command only in that case.
            var b1 = (FormulaBranch) rptItems.SelectedRows.get_Row(0).Record.Tag;
            var b2 = (FormulaBranch) rptItems.SelectedRows.get_Row(1).Record.Tag;

            // The latest versions of both branches are compared first. The first selected branch
            // goes on the target side and the second on the source side.
            var v1 = b1.GetLatestVersion();
            var v2 = b2.GetLatestVersion();

            // diff editor

            var criteria = new DiffCriteria {Language = SyntaxLanguageLexier.NgQuery};

            criteria.Targets.Add(new DiffCriteria.DiffSet(
                $"Branch {b1.Name}, v{v1.Version} (Modified: {v1.ModifiedBy}, {v1.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)})",
                v1.Content)
            {
                ReadOnly = true
            });
            criteria.Sources.Add(new DiffCriteria.DiffSet(
                $"Branch {b2.Name}, v{v2.Version} (Modified: {v2.ModifiedBy}, {v2.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)})",
                v2.Content)
            {
                ReadOnly = true
            });

            // other versions
            criteria.Targets.AddRange(b1.Versions
                .Where(v => v.Version != v1.Version).Select(v =>
                    new DiffCriteria.DiffSet(
                        $"Branch {b1.Name}, v{v.Version} (Modified: {v.ModifiedBy}, {v.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)})", v.Content)
                    {
                        ReadOnly = true
                    }));
            // Every other version of each branch is appended to its own side, so older versions
            // can also be chosen in the diff editor. Versions with the same number as the latest
            // are left out.
            criteria.Sources.AddRange(b2.Versions
                .Where(v => v.Version != v2.Version).Select(v =>
                    new DiffCriteria.DiffSet(
                        $"Branch {b2.Name}, v{v.Version} (Modified: {v.ModifiedBy}, {v.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)})",
                        v.Content) {ReadOnly = true}));

            // Opened with this tab as owner; the dialog result is not used.
            Tools.ShowDiffEditor(criteria, this, false);
        }

        /// <summary>
        ///     Manually shows the formula.
        /// </summary>
        private void ShowFormula()
        {
            // Setting these texts fires cmbCategory_TextChanged while _ByCode is false, which is
            // why callers reset _Changed afterwards.
            cmbCategory.Text = _Formula.Category;
            txtDescription.Text = _Formula.Description;
        }

        /// <summary>
        ///     Refreshes the current <see cref="Formula" />.
        /// </summary>
        private void RefreshFormula()
        {
            using (new WaitCursor())
            {
                // Reloads the formula from the server by URI and drops any unsaved edits without
                // asking. A null result leaves the tab as it was, because of the guard in the
                // overload.
                RefreshFormula(API.GetFormula(_Formula.Uri));
            }
        }

        /// <summary>
        ///     Refreshes the current <see cref="Formula" />.
        /// </summary>
        /// <param name="formula">The associated <see cref="Formula" />.</param>
        private void RefreshFormula(Formula formula)
        {
            if (formula == null)
            {
                return;
            }

            // The new object replaces the old one completely; branches and versions held by grid
            // rows are replaced when LoadBranches rebuilds the grid.
            _Formula = formula;

            using (new WaitCursor())
            {
                ShowFormula();
                LoadBranches();
            }

            // Cleared last, because ShowFormula's text assignments set _Changed.
            _Changed = false;
        }

        /// <summary>
        ///     Displays the <b>Versioning</b> dialog.
        /// </summary>
        private void ShowVersions()
        {
            // Needs _SelBranch; the VersionDiff command is enabled only when exactly one row is
            // selected.
            _VersionsChanged = false;
            _Versions = new List<IVersioningInfo>(API.GetFormulaVersionInfos(_SelBranch.Uri).ToArray());

            // This form is passed as the IVersioning source, so the dialog calls back into the
            // members below for compare, revert and delete.
            if (Types.ShowVersioning(this, this) != DialogResult.OK)
            {
                return;
            }

            // A reload happens only when a revert succeeded and the dialog returned OK; deletions
            // alone do not trigger it.
            if (_VersionsChanged)
            {
                RefreshFormula();
            }

            // The list is cleared only on OK; after a cancelled dialog it stays set.
            _Versions = null;
        }

        #endregion

        #region IVersioning Members

        /// <summary>
        ///     Compares the selected <see cref="IVersioningInfo" /> against a targeted item.
        /// </summary>
        /// <param name="source">The source <see cref="IVersioningInfo" />.</param>
        /// <param name="destination">The destination <see cref="IVersioningInfo" />.</param>
        /// <param name="owner">A reference to an <see cref="IWin32Window" />.</param>
        /// <returns><b>True</b> if successful; otherwise, <b>false</b>.</returns>
        bool IVersioning.Compare(IVersioningInfo source, IVersioningInfo destination, IWin32Window owner)
        {
            // Version URIs are looked up by id among the selected branch's local versions, and the
            // full versions are then fetched from the API.
            var vers = API.GetFormulaVersions(new[] {
                _SelBranch.Versions.Find(source.Id).Uri, _SelBranch.Versions.Find(destination.Id).Uri
            });

            // If fewer than two versions come back, a new empty FormulaVersion is used for each
            // missing side, so the diff still opens.
            var v1 = vers.Count > 0 ? vers[0] : new FormulaVersion();
            var v2 = vers.Count > 1 ? vers[1] : new FormulaVersion();

            var criteria = new DiffCriteria {Language = SyntaxLanguageLexier.NgQuery};
            criteria.Targets.Add(new DiffCriteria.DiffSet(
                $"Version {v1.Version} (Modified: {v1.ModifiedBy}, {v1.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)})",
                v1.Content)
            {
                ReadOnly = true
            });
            criteria.Sources.Add(new DiffCriteria.DiffSet(
                $"Version {v2.Version} (Modified: {v2.ModifiedBy}, {v2.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)})",
                v2.Content)
            {
                ReadOnly = true
            });

            // Returns true only when the diff editor itself returns OK.
            return Tools.ShowDiffEditor(criteria, owner, false) == DialogResult.OK;
        }

        /// <summary>
        ///     Reverts the selected <see cref="IVersioningInfo" /> to the current version.
        /// </summary>
        /// <param name="version">The source <see cref="IVersioningInfo" />.</param>
        /// <returns><b>True</b> if successful; otherwise, <b>false</b>.</returns>
        bool IVersioning.Revert(IVersioningInfo version)
        {
            // Reverting needs update rights on the formula.
            if (!PolicyControl.CanUpdate(_Formula.Uri))
            {
                ErrorDialog.Show(GenericError.UpdateDenied);
                return false;
            }

            // The version's URI is found by id among the selected branch's local versions before
            // the server revert is requested.
            if (!API.RevertFormula(_SelBranch.Versions.Find(version.Id).Uri))
            {
                return false;
            }

            // The flag tells ShowVersions to reload the formula after the dialog closes.
            _VersionsChanged = true;

            return _VersionsChanged;
        }

        /// <summary>
        ///     Deletes the specific <see cref="IId">Ids</see> in the context of an <see cref="IVersioning" />.
        /// </summary>
        /// <param name="version">The targeted <see cref="IVersioningInfo" />.</param>
        /// <returns><b>True</b> if successful; otherwise, <b>false</b>.</returns>
        bool IVersioning.Delete(IVersioningInfo version)
        {
            // Deleting versions needs delete rights on the formula.
            if (!PolicyControl.CanDelete(_Formula.Uri))
            {
                ErrorDialog.Show(GenericError.DeleteDenied);
                return false;
            }

            // The id is mapped back to URIs through the selected branch's local versions; an id
            // not found there adds nothing to the list passed to the API.
            return API.DeleteFormulaVersions(_SelBranch.Versions.Where(p => p.Id == version.Id).Select(p => p.Uri));
        }

        /// <summary>
        ///     Deletes the specific <see cref="IId">Ids</see> in the context of an <see cref="IVersioning" />.
        /// </summary>
        /// <param name="versions">The targeted collection of <see cref="IVersioningInfo" />.</param>
        /// <returns><b>True</b> if successful; otherwise, <b>false</b>.</returns>
        bool IVersioning.Delete(IEnumerable<IVersioningInfo> versions)
        {
            if (!PolicyControl.CanDelete(_Formula.Uri))
            {
                ErrorDialog.Show(GenericError.DeleteDenied);
                return false;
            }

            // The ids go into a set so that each membership test is cheap while the branch
            // versions are filtered.
            var ids = new HashSet<int>(versions.GetIds());

            return API.DeleteFormulaVersions(_SelBranch.Versions.Where(p => ids.Contains(p.Id)).Select(p => p.Uri));
        }

        /// <summary>
        ///     Updates the related <see cref="IVersioningInfo" />.
        /// </summary>
        /// <returns><b>True</b> if successful; otherwise, <b>false</b>.</returns>
        bool IVersioning.Refresh()
        {
            // Reloads the version list for the selected branch from the server.
            _Versions = new List<IVersioningInfo>(API.GetFormulaVersionInfos(_SelBranch.Uri).ToArray());
            return true;
        }

        /// <summary>
        ///     Gets the collection of <see cref="IVersioningInfo" />.
        /// </summary>
        /// <value>A collection of <see cref="IVersioningInfo" />.</value>
        List<IVersioningInfo> IVersioning.Versions => _Versions;

        /// <summary>
        ///     Deploys the specific <see cref="IId">Ids</see> in the context of an <see cref="IVersioning" />.
        /// </summary>
        /// <param name="version">The targeted <see cref="IVersioningInfo" />.</param>
        /// <param name="state">The <see cref="DeployState" /> information.</param>
        /// <returns><b>True</b> if successful; otherwise, <b>false</b>.</returns>
        bool IVersioning.Deploy(IVersioningInfo version, DeployState state)
        {
            // not available
            return false;
        }

        /// <summary>
        ///     Rolls-back the current <see cref="IVersioning" /> item to a previous state.
        /// </summary>
        /// <returns><b>True</b> if successful; otherwise, <b>false</b>.</returns>
        bool IVersioning.Rollback()
        {
            // not available
            return false;
        }

        /// <summary>
        ///     Gets the associated user full name of a particular <see cref="IVersioningInfo" />.
        /// </summary>
        /// <param name="username">The login id of the user.</param>
        /// <returns>The full name of the user.</returns>
        string IVersioning.GetUserFullName(string username)
        {
            // The login id is returned unchanged as the display name.
            return username;
        }

        /// <summary>
        ///     Opens a viewer to view the details of a particular <see cref="IVersioningInfo" />.
        /// </summary>
        /// <param name="version">The selected <see cref="IVersioningInfo" />.</param>
        /// <param name="owner">A reference to an <see cref="IWin32Window" />.</param>
        /// <returns><b>True</b> if successful; otherwise, <b>false</b>.</returns>
        bool IVersioning.ViewDetails(IVersioningInfo version, IWin32Window owner)
        {
            // Detail viewing is not offered.
            return false;
        }

        /// <summary>
        ///     Gets the image for the <see cref="IVersioning" />.
        /// </summary>
        /// <value>The associated <see cref="Image" />.</value>
        Bitmap IVersioning.Image => null;

        /// <summary>
        ///     Gets the icon for the <see cref="IVersioning" />.
        /// </summary>
        /// <value>The associated <see cref="Icon" />.</value>
        Icon IVersioning.Icon => null;

        /// <summary>
        ///     Gets the text for the <see cref="IVersioning" />.
        /// </summary>
        /// <value>The associated text.</value>
        string IVersioning.Text => "Previous Versions - " + _Formula.Name + " (" + _SelBranch?.Name + ")";

        /// <summary>
        ///     Gets the available options for the <see cref="IVersioning" />.
        /// </summary>
        /// <value>An <see cref="VersioningOption" /> value.</value>
        VersioningOption IVersioning.Options => VersioningOption.CanCompare | VersioningOption.CanDelete |
                                                (_Acquired ? VersioningOption.CanRevert : 0);

        #endregion

        #region Event Handlers

        /// <summary>
        ///     OnIdeCommandExecute
        ///     <br/>
        ///     Handles the command execute event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="IdeCmdExecuteEventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            // Each listed command is marked handled. Commands not listed here are left unhandled
            // for the host.
            switch (e.CmdId)
            {
                case CmdIds.Save:
                {
                    // The save result is not used here; a failed save leaves _Changed set.
                    SaveFormula();
                    e.Handled = true;
                    break;
                }
                case CmdIds.Preview:
                case CmdIds.Print:
                {
                    // Print and preview go to whichever pane of DkPane1 is active. 451 is the
                    // Items pane, 459 the Code pane and 313 the Results pane, all created in Load.
                    switch (DkPane1.GetActivePaneId())
                    {
                        case 451:
                        {
                            if (e.CmdId == CmdIds.Preview)
                            {
                                rptItems.PrintPreview(true);
                            }
                            else
                            {
                                rptItems.PrintReport2(true);
                            }

                            e.Handled = true;
                            break;
                        }
                        case 459:
                        {
                            codeEditor1.ExecCommand(e);
                            break;
                        }
                        case 313:
                        {
                            SeriesDataChart1.ExecCommand(e);
                            break;
                        }
                    }

                    // Marked handled even when none of the pane ids matched.
                    e.Handled = true;
                    break;
                }
                case CmdIds.Undo:
                case CmdIds.Redo:
                case CmdIds.Cut:
                case CmdIds.Copy:
                case CmdIds.Paste:
                case CmdIds.SelectAll:
                case CmdIds.Stop:
                {
                    // Edit commands follow focus. The branch grid handles Select All by selecting
                    // all rows and sends the rest to the global edit handler; the code editor runs
                    // them itself; the chart handles them when the Results pane is active;
                    // anything else goes to the global handler.
                    if (rptItems.Focused || rptItems.ContainsFocus)
                    {
                        if (e.CmdId == CmdIds.SelectAll)
                        {
                            rptItems.ExecSelCmd(ListSelectMethod.SelectAll);
                        }
                        else
                        {
                            GdmGlobals.ProcessEditCmd(e.CmdId);
                        }
                    }
                    else if (codeEditor1.Focused || codeEditor1.ContainsFocus)
                    {
                        codeEditor1.ExecCommand(e);
                    }
                    else if (DkPane1.GetActivePaneId() == 313)
                    {
                        SeriesDataChart1.ExecCommand(e);
                    }
                    else
                    {
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    }

                    e.Handled = true;
                    break;
                }
                case CmdIds.Delete:
                {
                    // Delete always targets the selected branch, whichever control has focus.
                    DeleteBranch();
                    e.Handled = true;
                    break;
                }
                case CmdIds.Refresh:
                {
                    // Ctrl+Refresh runs the formula and prompts for parameters; a plain Refresh
                    // reloads it from the server.
                    if (GdmGlobals.IsCtrlPressed)
                    {
                        RunFormula(true);
                    }
                    else
                    {
                        RefreshFormula();
                    }

                    e.Handled = true;
                    break;
                }
                case CmdIds.Run:
                {
                    // Run never prompts for parameters.
                    RunFormula(false);
                    e.Handled = true;
                    break;
                }
                case CmdIds.DiffEditor:
                {
                    CompareBranches();
                    e.Handled = true;
                    break;
                }
                case CmdIds.VersionDiff:
                {
                    ShowVersions();
                    e.Handled = true;
                    break;
                }
                // code editor commands
                case CmdIds.Comment:
                case CmdIds.Uncomment:
                case CmdIds.FormatDocument:
                case CmdIds.FormatSelection:
                case CmdIds.GoToLine:
                case CmdIds.ListMembers:
                case CmdIds.ParameterInfo:
                case CmdIds.QuickInfo:
                case CmdIds.Snippet:
                case CmdIds.Indent:
                case CmdIds.Unindent:
                case CmdIds.SentenceCase:
                case CmdIds.LowerCase:
                case CmdIds.UpperCase:
                case CmdIds.ToggleCase:
                case CmdIds.WordCase:
                case CmdIds.EditorOptions:
                case CmdIds.Intellisense:
                case CmdIds.Tabify:
                case CmdIds.Untabify:
                {
                    // Editor commands are sent to the code editor regardless of focus; the update
                    // handler enables them only while the editor has focus.
                    codeEditor1.ExecCommand(e);
                    e.Handled = true;
                    break;
                }
                // chart commands
                case CmdIds.ExportToExcel:
                case CmdIds.CopyTable:
                case CmdIds.Functions:
                case CmdIds.Convert:
                case CmdIds.DockLeft:
                case CmdIds.DockTop:
                case CmdIds.DockRight:
                case CmdIds.DockBottom:
                case CmdIds.Actions:
                case CmdIds.ChartType:
                case CmdIds.Range:
                case CmdIds.Chart:
                case CmdIds.Grid:
                case CmdIds.FreeRotate:
                case CmdIds.Legends:
                case CmdIds.ZoomIn:
                case CmdIds.ZoomOut:
                case CmdIds.ChartToPicture:
                case CmdIds.View3D:
                case CmdIds.AreaChart:
                case CmdIds.FastLineChart:
                case CmdIds.PieChart:
                case CmdIds.VerticalBarChart:
                case CmdIds.HorizontalBarChart:
                case CmdIds.DonutChart:
                case CmdIds.LineChart:
                case CmdIds.BubbleChart:
                case CmdIds.RadarChart:
                case CmdIds.ScatterChart:
                case CmdIds.SurfaceChart:
                case CmdIds.BarChart:
                case CmdIds.HistogramChart:
                case CmdIds.PyramidChart:
                case CmdIds.BezierChart:
                case CmdIds.Labels:
                case CmdIds.Zoom100Percent:
                case CmdIds.CorrectionReport:
                case CmdIds.Statuses:
                case CmdIds.VectorChart:
                case CmdIds.TriSurfaceChart:
                case CmdIds.PointsChart:
                case CmdIds.IsoSurfaceChart:
                case CmdIds.HighLowChart:
                case CmdIds.ContourChart:
                case CmdIds.TowerChart:
                case CmdIds.CandleChart:
                case CmdIds.SmithChart:
                case CmdIds.ArrowChart:
                case CmdIds.GanttChart:
                case CmdIds.VolumeChart:
                case CmdIds.PolarChart:
                case CmdIds.ChartSettings:
                {
                    // Chart commands are always forwarded to the results chart.
                    SeriesDataChart1.ExecCommand(e);
                    e.Handled = true;
                    break;
                }
            }
        }

        /// <summary>
        ///     OnIdeCommandUpdate
        ///     <br/>
        ///     Handles the command update event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="IdeCmdUpdateEventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            switch (e.CmdId)
            {
                case CmdIds.Save:
                {
                    // Matches the Changed property: saving needs both update rights and pending
                    // edits.
                    e.Enabled = _Acquired && _Changed;
                    e.Handled = true;
                    break;
                }
                case CmdIds.Preview:
                case CmdIds.Print:
                {
                    // Print and Preview are enabled according to the active pane, the same way
                    // they are routed when executed.
                    switch (DkPane1.GetActivePaneId())
                    {
                        case 451:
                        {
                            e.Enabled = true;
                            break;
                        }
                        case 459:
                        {
                            codeEditor1.UpdateCommand(e);
                            break;
                        }
                        case 313:
                        {
                            SeriesDataChart1.UpdateCommand(e);
                            break;
                        }
                    }

                    e.Handled = true;
                    break;
                }
                case CmdIds.Undo:
                case CmdIds.Redo:
                case CmdIds.Cut:
                case CmdIds.Copy:
                case CmdIds.Paste:
                case CmdIds.SelectAll:
                case CmdIds.Refresh:
                case CmdIds.Compile:
                case CmdIds.TestEditor:
                {
                    // These commands are always enabled; the execute handler decides where they
                    // go.
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                }
                case CmdIds.Delete:
                {
                    // Delete needs update rights and exactly one selected branch.
                    e.Enabled = _Acquired && rptItems.SelectedRows.Count == 1;
                    e.Handled = true;
                    break;
                }
                case CmdIds.Run:
                case CmdIds.VersionDiff:
                {
                    // Run and the versions dialog need exactly one selected row. RunFormula itself
                    // does not use the selection and runs every branch the formula holds.
                    e.Enabled = rptItems.SelectedRows.Count == 1;
                    e.Handled = true;
                    break;
                }
                case CmdIds.DiffEditor:
                {
                    // Comparing branches needs exactly two selected rows, which CompareBranches
                    // reads by index.
                    e.Enabled = rptItems.SelectedRows.Count == 2;
                    e.Handled = true;
                    break;
                }
                // code editor commands
                case CmdIds.Comment:
                case CmdIds.Uncomment:
                case CmdIds.FormatDocument:
                case CmdIds.FormatSelection:
                case CmdIds.GoToLine:
                case CmdIds.ListMembers:
                case CmdIds.ParameterInfo:
                case CmdIds.QuickInfo:
                case CmdIds.Snippet:
                case CmdIds.Indent:
                case CmdIds.Unindent:
                case CmdIds.SentenceCase:
                case CmdIds.LowerCase:
                case CmdIds.UpperCase:
                case CmdIds.ToggleCase:
                case CmdIds.WordCase:
                case CmdIds.EditorOptions:
                case CmdIds.Intellisense:
                case CmdIds.Tabify:
                case CmdIds.Untabify:
                {
                    // Editor commands are enabled only while the editor contains focus, and then
                    // the editor decides each one.
                    if (codeEditor1.ContainsFocus)
                    {
                        codeEditor1.UpdateCommand(e);
                    }
                    else
                    {
                        e.Enabled = false;
                    }

                    e.Handled = true;
                    break;
                }
                // chart commands
                case CmdIds.ExportToExcel:
                case CmdIds.CopyTable:
                case CmdIds.Functions:
                case CmdIds.Convert:
                case CmdIds.DockLeft:
                case CmdIds.DockTop:
                case CmdIds.DockRight:
                case CmdIds.DockBottom:
                case CmdIds.Actions:
                case CmdIds.ChartType:
                case CmdIds.Range:
                case CmdIds.Chart:
                case CmdIds.Grid:
                case CmdIds.FreeRotate:
                case CmdIds.Legends:
                case CmdIds.ZoomIn:
                case CmdIds.ZoomOut:
                case CmdIds.ChartToPicture:
                case CmdIds.View3D:
                case CmdIds.AreaChart:
                case CmdIds.FastLineChart:
                case CmdIds.PieChart:
                case CmdIds.VerticalBarChart:
                case CmdIds.HorizontalBarChart:
                case CmdIds.DonutChart:
                case CmdIds.LineChart:
                case CmdIds.BubbleChart:
                case CmdIds.RadarChart:
                case CmdIds.ScatterChart:
                case CmdIds.SurfaceChart:
                case CmdIds.BarChart:
                case CmdIds.HistogramChart:
                case CmdIds.PyramidChart:
                case CmdIds.BezierChart:
                case CmdIds.Labels:
                case CmdIds.Zoom100Percent:
                case CmdIds.CorrectionReport:
                case CmdIds.Statuses:
                case CmdIds.VectorChart:
                case CmdIds.TriSurfaceChart:
                case CmdIds.PointsChart:
                case CmdIds.IsoSurfaceChart:
                case CmdIds.HighLowChart:
                case CmdIds.ContourChart:
                case CmdIds.TowerChart:
                case CmdIds.CandleChart:
                case CmdIds.SmithChart:
                case CmdIds.ArrowChart:
                case CmdIds.GanttChart:
                case CmdIds.VolumeChart:
                case CmdIds.PolarChart:
                case CmdIds.ChartSettings:
                {
                    // The chart decides the state of its own commands.
                    SeriesDataChart1.UpdateCommand(e);
                    e.Handled = true;
                    break;
                }
            }
        }

        /// <summary>
        ///     OnResultGridSelectionChanged
        ///     <br/>
        ///     Shows the selected result in the <see cref="ChartViewer" />.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void rptResults_SelectionChanged(object sender, EventArgs e)
        {
            // Only a single selected row passes its Tag on. Otherwise null is passed, which
            // ShowStepResults ignores.
            ShowStepResults(rptResults.SelectedRows.Count == 1
                ? rptResults.SelectedRows.get_Row(0).Record.Tag
                : null);
        }

        /// <summary>
        ///     OnResultGridMouseUp
        ///     <br/>
        ///     Handles click events on the grid's headers.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_MouseUpEvent">MouseUpEvent</see> data.</param>
        private void rptResults_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            // Only right clicks are handled.
            if (e.GetMouseButtons() != MouseButtons.Right)
            {
                return;
            }

            // A right click on the header opens the column chooser without the grouping options.
            if (rptResults.HitTest(e.x, e.y).GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                Dialogs.ShowSelectColumns(rptResults,
                    ColumnMenuOption.All & ~(ColumnMenuOption.Grouping | ColumnMenuOption.ToggleGroups));
            }
        }

        /// <summary>
        ///     OnBranchGridSelectionChanged
        ///     <br/>
        ///     Handles the selection change event in the branch grid.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void rptItems_SelectionChanged(object sender, EventArgs e)
        {
            // Group rows are deselected before the selected rows are counted.
            rptItems.DeselectGroupRows();

            // _ByCode stays true while the editor text is replaced, so the TextChanged handler
            // does not stamp the version as edited or set _Changed.
            _ByCode = true;

            if (rptItems.SelectedRows.Count == 1)
            {
                _SelBranch = rptItems.GetSelItem<FormulaBranch>();
                // The editor always shows the latest version of the selected branch.
                codeEditor1.Text = _SelBranch.GetLatestVersion().Content;
            }
            else
            {
                // With no selection or several rows selected, the editor is emptied and no branch
                // is current.
                _SelBranch = null;
                codeEditor1.ResetText();
            }

            _ByCode = false;
        }

        /// <summary>
        ///     OnBranchGridRequestEdit
        ///     <br/>
        ///     Cancelles edit operations to create deferred-job 'New' operation.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_RequestEditEvent" /> instance containing the event data.</param>
        private void rptItems_RequestEdit(object sender, _DReportControlEvents_RequestEditEvent e)
        {
            // When header rows are shown, the first edit request on a data row is cancelled and
            // remembered, and a second request on the same row goes through. For example: clicking
            // row A cancels and stores A, clicking A again edits it, and clicking B cancels again
            // and stores B.
            if (rptItems.ShowHeaderRows && rptItems.HeaderRows.Count == 1 && !rptItems.HeaderRows.get_Row(0).Equals(e.row))
            {
                if (_DelayRow != null && e.row.Equals(_DelayRow))
                {
                    return;
                }

                e.cancel = true;
                _DelayRow = e.row;
            }
            else
            {
                // Requests on the header row, or when header rows are hidden, clear the remembered
                // row and are never cancelled.
                _DelayRow = null;
            }
        }

        /// <summary>
        ///     OnBranchGridItemButtonClick
        ///     <br/>
        ///     Starts the new branch creation process.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_ItemButtonClickEvent" /> instance containing the event data.</param>
        private void rptItems_ItemButtonClick(object sender, _DReportControlEvents_ItemButtonClickEvent e)
        {
            // Only button index 0 starts AddBranch; that is the plus button added to the header
            // record in Load.
            if (e.button.Index != 0)
            {
                return;
            }

            AddBranch();
        }

        /// <summary>
        ///     OnBranchGridInplaceButtonClick
        ///     <br/>
        ///     Displays the inplace calendar control to change the effective date.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_InplaceButtonDownEvent" /> instance containing the event data.</param>
        private void rptItems_InplaceButtonDown(object sender, _DReportControlEvents_InplaceButtonDownEvent e)
        {
            // Only the effective date column uses the in-place button.
            if (e.button.Column.ItemIndex != 5)
            {
                return;
            }

            if (Dialogs.ShowPickDate() != DialogResult.OK)
            {
                return;
            }

            // Only the date part of the picked start date is kept.
            var dt = Dialogs.SelStartDate.Date;

            e.button.Item.SetValue(dt, GlobalSettings.ShortDateFormat, "Not Set", "Effective Date");
            // The changed handler is called directly, so the branch is updated through
            // UpdateBranch unless the focused row is the header row. ValidateBranch is not run on
            // this path.
            rptItems_ValueChanged(rptItems,
                new _DReportControlEvents_ValueChangedEvent(e.button.Row, e.button.Column, e.button.Item));
            rptItems.Populate();
        }

        /// <summary>
        ///     OnBranchGridKeyUp
        ///     <br/>
        ///     Adds a branch from the header row or shows the context menu.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_KeyUpEvent" /> instance containing the event data.</param>
        private void rptItems_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
        {
            // Enter on the header row adds the branch typed there.
            if (e.GetKeyCode() == Keys.Return && rptItems.ShowHeaderRows && rptItems.FocusedRow != null &&
                rptItems.FocusedRow.Equals(rptItems.HeaderRows.get_Row(0)))
            {
                AddBranch();
            }
            else
            {
                // Any other key is handed to SimulateMenuEvent together with
                // rptItems_MouseUpEvent.
                rptItems.SimulateMenuEvent(e, rptItems_MouseUpEvent);
            }
        }

        /// <summary>
        ///     OnBranchGridValueChanging
        ///     <br/>
        ///     Validates changes made to a <see cref="FormulaBranch" />.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_ValueChangingEvent" /> instance containing the event data.</param>
        private void rptItems_ValueChanging(object sender, _DReportControlEvents_ValueChangingEvent e)
        {
            // validate (avoid new row)
            if (rptItems.HeaderRows.Count != 0 && rptItems.FocusedRow.Equals(rptItems.HeaderRows.get_Row(0)) &&
                e.column.ItemIndex == 3)
            {
                // Name edits on the header row skip validation, so a new name can be typed freely;
                // AddBranch checks it when the branch is added.
                return;
            }

            // Cancelling the change keeps the cell's old value whenever ValidateBranch refuses it.
            e.cancel = !ValidateBranch(e);
        }

        /// <summary>
        ///     OnBranchGridValueChanged
        ///     <br/>
        ///     Updates changes made to a <see cref="FormulaBranch" />.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_ValueChangedEvent" /> instance containing the event data.</param>
        private void rptItems_ValueChanged(object sender, _DReportControlEvents_ValueChangedEvent e)
        {
            // update
            if (rptItems.HeaderRows.Count != 0 && rptItems.FocusedRow.Equals(rptItems.HeaderRows.get_Row(0)))
            {
                // Edits on the header row only stage values for AddBranch and are not applied to
                // any branch.
                return;
            }

            UpdateBranch(e);
        }

        /// <summary>
        ///     OnBranchGridMouseDown
        ///     <br/>
        ///     Handles click events in the grid's header and controls.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_MouseDownEvent" /> instance containing the event data.</param>
        private void rptItems_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
        {
            // Only left clicks are handled here.
            if (e.GetMouseButtons() != MouseButtons.Left)
            {
                return;
            }

            var h = rptItems.HitTest(e.x, e.y);

            // Clicks on data cells are dispatched by item index: 1 is the enabled check box and 6
            // the properties icon.
            if (h.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea && h.Column != null)
            {
                var itemIndex = h.Item.Index;

                switch (itemIndex)
                {
                    case 1:
                        {
                            if (_Acquired)
                            {
                                var ico = h.Item.Icon == (int)CheckIcon.ItemChecked
                                    ? (int)CheckIcon.ItemUnchecked
                                    : (int)CheckIcon.ItemChecked;

                                // With Shift held and rows selected, the new state is applied to
                                // every selected row, and each branch's IsEnabled follows its
                                // icon; otherwise only the clicked row changes. For example,
                                // clicking a checked box gives ItemUnchecked and sets IsEnabled to
                                // false.
                                if (GdmGlobals.IsShiftPressed && rptItems.SelectedRows.Count > 0)
                                {
                                    rptItems.SelectedRows.SetCheckIcon(1, ico, item => ((FormulaBranch)item.Record.Tag).IsEnabled = ico == (int)CheckIcon.ItemChecked);
                                }
                                else
                                {
                                    h.Item.Icon = ico;
                                    ((FormulaBranch)h.Row.Record.Tag).IsEnabled = ico == (int)CheckIcon.ItemChecked;
                                }

                                // The header check box is recalculated from all rows after any
                                // toggle.
                                SetHeaderCheckState();
                                _Changed = true;
                            }

                            break;
                        }
                    // Column 6 opens the branch properties dialog when its info icon is clicked.
                    case 6:
                        {
                            if (h.Item.Icon == (int)ShellIcon.Info)
                            {
                                ShowProperties(h.Row);
                            }

                            break;
                        }
                }
            }
            else if (h.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader && h.Column.ItemIndex == 1)
            {
                // Clicking the header check box flips it and applies the same state to every row
                // and branch. Like the row toggles, this needs update rights.
                if (_Acquired)
                {
                    var ico = h.Column.Icon != (int) CheckIcon.ItemChecked
                        ? (int) CheckIcon.ItemChecked
                        : (int) CheckIcon.ItemUnchecked;
                    h.Column.Icon = ico;

                    rptItems.Records.SetCheckIcon(1, ico, item => ((FormulaBranch) (item.Record.Tag)).IsEnabled = ico == (int) CheckIcon.ItemChecked);

                    _Changed = true;
                }
            }
        }

        /// <summary>
        ///     OnBranchGridSelectionChanging
        ///     <br/>
        ///     Prevents the selection of a report checkbox column.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_SelectionChangingEvent" /> instance containing the event data.</param>
        private void rptItems_SelectionChanging(object sender, _DReportControlEvents_SelectionChangingEvent e)
        {
            // Shift-clicking the check column keeps the current selection, so the bulk toggle in
            // rptItems_MouseDownEvent applies to the rows that were already selected.
            if (rptItems.HitTest().IsColumn(1) && GdmGlobals.IsShiftPressed)
            {
                e.cancel = true;
            }
        }

        /// <summary>
        ///     OnBranchGridMouseUp
        ///     <br/>
        ///     Handles click events in the grid.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_MouseUpEvent" /> instance containing the event data.</param>
        private void rptItems_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            // The hit test is taken once and used for both the right-click and left-click paths.
            var h = rptItems.HitTest(e.x, e.y);

            if (e.GetMouseButtons() == MouseButtons.Right)
            {
                if (h.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
                {
                    // A right click on empty space clears the selection before the menu opens.
                    if (h.Row == null)
                    {
                        rptItems.ExecSelCmd(ListSelectMethod.None);
                    }

                    // The shared context menu is cleared, filled with two commands and shown, then
                    // cleared again so it is left empty afterwards.
                    var cb = Menus.ContextMenu;

                    cb.Clear();
                    cb.AddEx(XTPControlType.xtpControlButton, 2117);
                    cb.AddEx(XTPControlType.xtpControlButton, 759, CommandBarControlOption.BeginGroup);
                    cb.ShowPopup();
                    cb.Clear();

                    return;
                }

                if (h.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
                {
                    // A right click on the header opens the full column chooser, grouping options
                    // included.
                    Dialogs.ShowSelectColumns(rptItems, ColumnMenuOption.All);
                }
            }
            else
            {
                // properties
                if (h.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea && h.Column != null &&
                    h.Item.Index == 6 && h.Item.Icon == (int) ShellIcon.Info)
                {
                    // A left click releasing on the info icon in column 6 opens the branch
                    // properties.
                    ShowProperties(h.Row);
                }
            }
        }

        /// <summary>
        ///     OnBranchGridKeyDown
        ///     <br/>
        ///     Handles CTRL/SHIFT key with data navigation keys.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_KeyDownEvent" /> instance containing the event data.</param>
        private void rptItems_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            // The key data is passed to SelectRow for navigation with Ctrl and Shift.
            rptItems.SelectRow(e.GetKeyData());
        }

        /// <summary>
        ///     OnBranchGridBeginEdit
        ///     <br/>
        ///     Filters invalid characters in editable branch name.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_BeginEditEvent" /> instance containing the event data.</param>
        private void rptItems_BeginEdit(object sender, _DReportControlEvents_BeginEditEvent e)
        {
            // invalid chars (name)
            if (e.column.ItemIndex == 3)
            {
                // The character filter with this pattern is attached to the in-place editor's
                // window only while a branch name (column 3) is being edited.
                GdmGlobals.EditFilter.Attach(rptItems.InplaceEditHwnd,
                    EditFilterType.Custom | EditFilterType.Search,
                    @"[A-Z][a-z][0-9]_");
            }
        }

        /// <summary>
        ///     OnBranchGridDrawItem
        ///     <br/>
        ///     Draws a hint in the empty name cell of the header row using a light gray color.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_DrawItemEvent" /> instance containing the event data.</param>
        private void rptItems_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
        {
            // draw ext.
            rptItems.HighlightFilter(e);

            // Default drawing is replaced only for the header row's empty name cell, where a gray
            // hint is drawn. Every other cell keeps default drawing after the filter highlighting.
            if (!rptItems.ShowHeaderRows || !rptItems.HeaderRows.get_Row(0).Equals(e.row) ||
                Strings.Trim(e.item.Value.ToString()) != string.Empty ||
                e.item.Index != 3)
            {
                return;
            }

            using (var g = Graphics.FromHdc(new IntPtr(e.hDC)))
            {
                // The hint is drawn one pixel below the cell's top edge, on a single line, with an
                // ellipsis if it is too long.
                var r = new Rectangle(e.left, e.top + 1, e.right, e.bottom);
                TextRenderer.DrawText(g, "Click here to add new branch", null, r,
                    SystemColors.GrayText,
                    TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }

            // Suppresses the control's own drawing so it does not paint over the hint.
            e.doDefault = false;
        }

        /// <summary>
        ///     OnResultGridDrawItem
        ///     <br/>
        ///     Draws a sparkline chart.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="_DReportControlEvents_DrawItemEvent" /> instance containing the event data.</param>
        private void rptResults_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
        {
            // Only the result column of the formula-level row, whose Tag is the FormulaExecution,
            // gets the sparkline of _StepTime.
            if (e.item.Index != 3 || !(e.row.Record.Tag is FormulaExecution))
            {
                return;
            }

            using (var g = Graphics.FromHdc(new IntPtr(e.hDC)))
            {
                // The drawing area is inset from the cell. For a cell with left 10, right 110, top
                // 20 and bottom 40, the rectangle is x 11, y 21, width 96 and height 17.
                var rectItem = new Rectangle(e.left + 1, e.top + 1, e.right - e.left - 4, e.bottom - e.top - 3);

                // Errors while drawing are ignored, and the cell is still marked as drawn.
                try
                {
                    g.DrawChart(new SparkLineChart(rectItem.X, rectItem.Y, rectItem.Width, rectItem.Height,
                        new DataPoints(_StepTime))
                    {
                        ChartOptions = ChartOption.Best,
                        Padding = new Padding(2, 2, 3, 3),
                        Color = Color.Blue,
                        LineWidth = 2.0F,
                        AverageColor = Color.Red,
                        FinalPointColor = Color.Green
                    });
                }
                catch
                {
                }
            }

            // Default drawing is suppressed so the cell shows only the sparkline.
            e.doDefault = false;
        }

        /// <summary>
        ///     OnCodeEditorTextChanged
        ///     <br/>
        ///     Handles the text change event for the code editor.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs" /> that contains the event data.</param>
        private void codeEditor1_TextChanged(object sender, EventArgs e)
        {
            // Text set by code, such as loading a branch, is ignored.
            if (_ByCode)
            {
                return;
            }

            // update NgQuery
            if (rptItems.SelectedRows.Count != 1)
            {
                // With zero or several rows selected, there is no branch to write the text into.
                return;
            }

            // Each change rewrites the latest version of the selected branch in place and stamps
            // it with the login, the current time and the marker that SetReason later replaces.
            var version = rptItems.GetSelItem<FormulaBranch>().GetLatestVersion();

            version.Content = codeEditor1.Text;
            version.ModifiedBy = API.LoginId;
            version.ModifiedDate = DateTime.Now;
            version.ModifiedReason = "·"; // non-user defined change

            // Any typed change makes the formula unsaved.
            _Changed = true;
        }

        /// <summary>
        ///     OnCodeEditorSelectionChanged
        ///     <br/>
        ///     Updates the line status info on the <see cref="IdeFormExt" />.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs" /> that contains the event data.</param>
        private void codeEditor1_SelectionChanged(object sender, EventArgs e)
        {
            // The status bar shows the caret's column and line only while the editor has focus;
            // otherwise it is cleared.
            if (codeEditor1.ContainsFocus)
            {
                SetLineStatusInfo(new Point(codeEditor1.CurrentColumn, codeEditor1.CurrentLine));
            }
            else
            {
                ClearLineStatusInfo();
            }
        }

        /// <summary>
        ///     OnIdeErrorListDoubleClick
        ///     <br/>
        ///     Moves the caret to the location of the related error.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ErrorListEventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_IdeErrorListDoubleClick(object sender, ErrorListEventArgs e)
        {
            // Moves the caret to the line and column stored with the error, then focuses the
            // editor.
            codeEditor1.SetCaretOffset(e.Line, e.Column);
            codeEditor1.Select();
        }

        /// <summary>
        ///     OnGotFocus
        ///     <br/>
        ///     Updates the line status info on the <see cref="IdeFormExt" />.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs" /> that contains the event data.</param>
        private void codeEditor1_GotFocus(object sender, EventArgs e)
        {
            // Reuses the selection handler so the status bar is updated as soon as the editor
            // gains focus.
            codeEditor1_SelectionChanged(codeEditor1, EventArgs.Empty);
        }

        /// <summary>
        ///     OnChartViewerCmdExecute
        ///     <br/>
        ///     Lets the user select a date range and runs the formula again for it.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="IdeCmdExecuteEventArgs" /> instance containing the event data.</param>
        private void SeriesDataChart1_CmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            // Only command id 1404 is handled here; everything else is left to the chart.
            if (e.CmdId != 1404)
            {
                return;
            }

            // When the chart has series, the range dialog starts from the chart's selected range
            // instead of the last stored one.
            if (SeriesDataChart1.SeriesCount > 0)
            {
                _Range = new RangeUri(SeriesDataChart1.SelRange, RangeKind.Series);
            }

            // Marked handled before the dialog opens, so a cancelled dialog still consumes the
            // command.
            e.Handled = true;

            if (Dialogs.ShowSelectRange(_Range.GetOriginalUri(), RangeKind.Series) != DialogResult.OK)
            {
                return;
            }

            // The chosen range is kept for every later run, not just the next one.
            _Range = Dialogs.SelRangeUri;

            if (SeriesDataChart1.SeriesCount > 0)
            {
                // The formula runs again for the new range only when the chart already shows
                // series; holding Ctrl prompts for parameters.
                RunFormula(GdmGlobals.IsCtrlPressed);
            }
        }

        /// <summary>
        ///     OnCmbCategoryModified
        ///     <br/>
        ///     Enables the changed state of the <see cref="IdeForm" /> to prompt save.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs" /> that contains the event data.</param>
        private void cmbCategory_TextChanged(object sender, EventArgs e)
        {
            // Shared by the category box (text and selection changes) and the description box;
            // changes made while _ByCode is set are ignored.
            if (!_ByCode)
            {
                _Changed = true;
            }
        }

        /// <summary>
        ///     OnIdeOverwriteModeChanged
        ///     <br/>
        ///     Propagates the change for overwrite mode to the code editor.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_IdeOverwriteModeChanged(object sender, EventArgs e)
        {
            // Keeps the editor's overwrite mode in line with the IDE's mode.
            codeEditor1.OverwriteMode = OverwriteMode;
        }

        /// <summary>
        ///     OnIdeStatusPaneDoubleClick
        ///     <br/>
        ///     Opens the go-to-line prompt when the line or column pane is double clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="IdeStatusPaneEventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_IdeStatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            int cmdId = e.CmdId;

            // A double click on the line or column status pane opens go-to-line only when the
            // editor has focus and allows it.
            if ((cmdId == CmdIds.LineStatus || cmdId == CmdIds.ColumnStatus) && codeEditor1.ContainsFocus && codeEditor1.CanGoToLine)
            {
                codeEditor1.GoToLine();
            }
        }

        /// <summary>
        ///     OnShown
        ///     <br/>
        ///     Handles the drawing events to ensure proper size of the <see cref="ChartViewer" />.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_Shown(object sender, EventArgs e)
        {
            // The chart recalculates its layout once the form is visible, and pending messages are
            // then processed.
            SeriesDataChart1.RecalcLayout();
            Application.DoEvents();
        }

        /// <summary>
        ///     OnIdeInitialized
        ///     <br/>
        ///     Initializes the QuickFindReplace component.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_IdeInitialized(object sender, EventArgs e)
        {
            // The editor is registered for quick find and replace, and the IDE's overwrite mode is
            // applied once the IDE is ready.
            IdeCom.QuickFindReplace.AddView(codeEditor1);
            codeEditor1.OverwriteMode = OverwriteMode;
        }

        /// <summary>
        ///     OnIdeSettingsChanged
        ///     <br/>
        ///     Updates all dependent-sensitive components in the control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SettingEventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_IdeSettingsChanged(object sender, SettingEventArgs e)
        {
            SuspendLayout();

            // Each settings key refreshes only the controls it affects; other keys do nothing
            // between the layout suspend and resume.
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    {
                        SettingsManager.ApplyTheme(cbFormula);
                        DkPane1.ApplyTheme();
                        SettingsManager.ApplyTheme(rptItems);
                        break;
                    }
                case "Settings.CodeEditor":
                    {
                        SettingsManager.ApplyTheme(codeEditor1);
                        break;
                    }
                case "Settings.ChartViewer":
                case "Settings.ChartViewer.DataChart":
                case "Settings.ChartViewer.DataGrid":
                case "Settings.ChartViewer.RangeScale":
                case "Settings.Formatting":
                case "Settings.ChartViewer.Statuses":
                case "Settings.ChartViewer.Series":
                    {
                        SeriesDataChart1.UpdateSettings();
                        break;
                    }
            }

            ResumeLayout();
        }

        /// <summary>
        ///     OnIdeInitiate
        ///     <br/>
        ///     Sets the tab highlight color for the parent <see cref="IdeForm" /> of the <see cref="BaseSheet" />.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_IdeInitiate(object sender, EventArgs e)
        {
            // Highlights the Home ribbon tab, processes pending messages, then makes this editor
            // the active quick find view and refreshes the status bar.
            Menus.HighlightTab((int)Tab.Home, XTPRibbonTabContextColor.xtpRibbonTabContextColorBlue);
            Application.DoEvents();

            IdeCom.QuickFindReplace.SetActiveView(codeEditor1);
            codeEditor1_SelectionChanged(codeEditor1, EventArgs.Empty);
        }

        /// <summary>
        ///     OnIdeChildActivated
        ///     <br/>
        ///     Repaints the parent <see cref="XtremeCommandBars.TabControl" /> if the child form is deactivated.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_IdeChildActivate(object sender, EventArgs e)
        {
            // When this tab is no longer the active one, the tab highlight is removed.
            if (!IsActiveTab())
            {
                Menus.UnhighlightTab((int)Tab.Home, true);
            }
        }

        /// <summary>
        ///     OnLoad
        ///     <br/>
        ///     Sets the layout and theme for the <see cref="IdeFormExt" />.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void frmFormulaTab_Load(object sender, EventArgs e)
        {
            // Layout stays suspended until the grids are configured, before actions and data are
            // loaded.
            SuspendLayout();

            Icon = GlobalResources.LoadGlbResIcon(Icon2.Formula24);
            Size = MyApp.IdeCom.ClientSize;
            SettingsManager.ApplyTheme(this);

            cmbCategory.AddFieldReqIcon(false);
            // pnlBase fills the form, which makes DkPane1 the main layout host.
            pnlBase.Dock = DockStyle.Fill;

            // Update rights are read once here; later policy changes are not picked up until the
            // tab is reopened.
            _Acquired = PolicyControl.CanUpdate(_Formula.Uri);

            Text = _Formula.Name;
            cbFormula.Text = "Formula - " + _Formula.Name;
            // The caption shows a read-only notice when update is denied.
            cbFormula.InfoText = _Acquired ? null : "Read-Only (Update is denied)";

            // Panes have no caption and cannot be docked elsewhere, floated or hidden, so the
            // layout below stays fixed.
            DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption | PaneOptions.PaneNoDockable |
                                                 PaneOptions.PaneNoFloatable | PaneOptions.PaneNoHideable;
            DkPane1.Options.HideClient = true;

            // Pane 451 ("Items") hosts pnlDetails; its id is the one the Print, Preview and edit
            // commands test.
            var pan1 = DkPane1.CreatePane(451, 250, 250, DockingDirection.DockTopOf, null);
            pan1.Title = "Items";
            pan1.MinTrackSize.Width = 104;
            pan1.MinTrackSize.Height = 104;
            pan1.Handle = pnlDetails.Handle.ToInt32();
            pan1.Select();
            
            // Pane 459 ("Code") hosts the editor and is docked below a pane returned by get_Panes.
            var pan2 = DkPane1.CreatePane(459, 700, 700, DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
            pan2.Title = "Code";
            pan2.MinTrackSize.Width = 150;
            pan2.MinTrackSize.Height = 150;
            pan2.Handle = codeEditor1.Handle.ToInt32();
            pan2.Select();

            // Pane 313 ("Results") hosts pnlOutput, which carries the second docking host for the
            // results grid and chart.
            var pan3 = DkPane1.CreatePane(313, 400, 400, DockingDirection.DockBottomOf, DkPane1.get_Panes(2));
            pan3.Title = "Results";
            pan3.MinTrackSize.Width = 150;
            pan3.MinTrackSize.Height = 150;
            pan3.Handle = pnlOutput.Handle.ToInt32();
            pan3.Select();

            DkPane2.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption | PaneOptions.PaneNoDockable |
                                                 PaneOptions.PaneNoFloatable | PaneOptions.PaneNoHideable;
            DkPane2.Options.HideClient = true;

            // Inside the Results pane, the results grid is docked on the left.
            var pan4 = DkPane2.CreatePane(830, 300, 300, DockingDirection.DockLeftOf, null);
            pan4.MinTrackSize.Width = 150;
            pan4.MinTrackSize.Height = 150;
            pan4.Handle = pnlResults.Handle.ToInt32();
            pan4.Select();

            // The chart panel is docked on the right and needs a minimum width of 500.
            var pan5 = DkPane2.CreatePane(1410, 750, 750, DockingDirection.DockRightOf, null);
            pan5.MinTrackSize.Width = 500;
            pan5.MinTrackSize.Height = 150;
            pan5.Handle = pnlChart.Handle.ToInt32();
            pan5.Select();

            // branch grid

            rptItems.Icons = ResourceManager.ReportIcons;
            // In-place editing and the header row for new branches exist only with update rights,
            // so branches can be added only when update is allowed.
            rptItems.AllowEdit = _Acquired;
            rptItems.MultipleSelection = true;
            rptItems.ShowHeaderRows = _Acquired;
            rptItems.HeaderRowsAllowEdit = true;
            rptItems.HeaderRowsEnableSelection = false;
            rptItems.HeaderRowsAllowAccess = true;
            rptItems.EditOnClick = true;

            rptItems.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem);

            // Column indices 0 to 6 are relied on throughout: 1 is the check box, 3 the name, 4
            // the description, 5 the effective date and 6 the properties icon.
            rptItems.Columns.Add(0, "Icon", (int) ShellIcon.Blank, string.Empty, ReportColumnOption.ItemFocusable);
            rptItems.Columns.Add(1, "Enabled/Disabled", (int) CheckIcon.ItemUnchecked, string.Empty,
                ReportColumnOption.ItemFocusable | ReportColumnOption.Resizable);
            rptItems.Columns.Add(2, "Id", 30, ReportColumnOption.Text | ReportColumnOption.Resizable |
                                              ReportColumnOption.Sortable | ReportColumnOption.Groupable |
                                              ReportColumnOption.Draggable);

            var colBranch = rptItems.Columns.Add(3, "Branch Name", 200,
                ReportColumnOption.Text | ReportColumnOption.Resizable | ReportColumnOption.Groupable |
                ReportColumnOption.Draggable | ReportColumnOption.ItemFocusable | ReportColumnOption.Editable |
                ReportColumnOption.EditOnClick);
            // Branch names are limited to 30 characters in the editor, and descriptions to 100.
            colBranch.EditOptions.MaxLength = 30;

            var colDescription = rptItems.Columns.Add(4, "Description", 100,
                ReportColumnOption.Text | ReportColumnOption.Resizable | ReportColumnOption.Groupable |
                ReportColumnOption.Draggable | ReportColumnOption.ItemFocusable | ReportColumnOption.Editable |
                ReportColumnOption.EditOnClick);
            colDescription.EditOptions.MaxLength = 100;

            var colEffDate = rptItems.Columns.Add(5, "Effective Date", 100,
                ReportColumnOption.Text | ReportColumnOption.Resizable | ReportColumnOption.Sortable |
                ReportColumnOption.Groupable | ReportColumnOption.Draggable | ReportColumnOption.ItemFocusable |
                ReportColumnOption.Editable | ReportColumnOption.EditOnClick);
            // The date column gets an in-cell combo button, which raises
            // rptItems_InplaceButtonDown and opens the date picker.
            colEffDate.EditOptions.AddComboButton(false).InsideCellButton = true;

            rptItems.Columns.Add(6, "More options...", (int) ShellIcon.Properties, string.Empty, ReportColumnOption.ItemFocusable);

            rptItems.Populate();

            // The single header record holds the new-branch inputs, one item per column, ending
            // with the plus button at index 0 that rptItems_ItemButtonClick listens for.
            var recHeader = rptItems.HeaderRecords.Add();
            recHeader.AddItem(string.Empty).Icon = (int) GlobalIcon.Branch;
            recHeader.AddItem(string.Empty).Icon = (int) CheckIcon.ItemCheckedDisabled;
            recHeader.AddItem(string.Empty);
            recHeader.AddItem(string.Empty);
            recHeader.AddItem(string.Empty);
            recHeader.AddItem(string.Empty).SetValue(DateTime.MinValue, GlobalSettings.ShortDateFormat, "Not Set");
            // plus icon
            recHeader.AddItem(string.Empty).AddButton(0, (int) ShellIcon.Plus);

            // Rows are sorted by effective date.
            rptItems.SortOrder.Add(rptItems.Columns.get_Column(5));
            rptItems.Populate();

            // results grid

            rptResults.Icons = ResourceManager.ReportIcons;
            // The results tree uses a small indent and single selection, so exactly one row can be
            // shown on the chart.
            rptResults.PaintManager.TreeIndent = 5;
            rptResults.MultipleSelection = false;
            rptResults.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem);

            rptResults.Columns.Add(0, "Icon", (int) ShellIcon.Blank, string.Empty, ReportColumnOption.ItemFocusable);
            // Column 1 is the tree column that shows the formula, branch and step hierarchy.
            rptResults.Columns.Add(1, "Label", 100, ReportColumnOption.Text | ReportColumnOption.Resizable |
                                                    ReportColumnOption.Groupable | ReportColumnOption.Draggable |
                                                    ReportColumnOption.ItemFocusable | ReportColumnOption.TreeColumn);
            rptResults.Columns.Add(2, "Value", 100, ReportColumnOption.Text | ReportColumnOption.Resizable |
                                                    ReportColumnOption.Sortable | ReportColumnOption.Groupable |
                                                    ReportColumnOption.Draggable | ReportColumnOption.ItemFocusable);
            // Column 3 holds the result text and, for the formula row, the sparkline drawn by
            // rptResults_DrawItem.
            rptResults.Columns.Add(3, "Result", 100, ReportColumnOption.Text | ReportColumnOption.Resizable |
                                                     ReportColumnOption.Sortable | ReportColumnOption.Groupable |
                                                     ReportColumnOption.Draggable | ReportColumnOption.ItemFocusable);
            rptResults.Columns.Add(4, "Time", 30, ReportColumnOption.Text | ReportColumnOption.Resizable |
                                                  ReportColumnOption.Sortable | ReportColumnOption.Groupable |
                                                  ReportColumnOption.Draggable | ReportColumnOption.Autosize);
            rptResults.Populate();

            ResumeLayout();

            // Registers the command ids this tab takes part in with the IDE.
            AddActions(new[]
            {
                503, 754, 755, 753, 760, 751, 752, 804, 759, 2119, 1512, 506, 505, 2133, 2134, 1529, 2125, 2126,
                2127, 2129, 2128, 2135, 2136, 1522, 1523, 2110, 2111, 1527, 1528, 1530, 1533, 1531, 1535, 1501, 2117
            });
            AddActions(new[]
            {
                1007, 1008, 1009, 1010, 1410, 1411, 1400, 558, 766, 1444, 1404, 1417, 1414, 1415, 1439, 1215, 1418,
                1452, 1413, 1438, 1412, 1463, 1464, 1465, 1421, 1429, 1423, 1424, 1420, 1432, 1473, 1476, 1436, 1425,
                1422, 1430, 1431, 1433, 1455, 1457, 1456, 1454, 1434, 1437, 1435, 1477, 1475, 1478, 1474, 1479
            });

            // The category list is built from the categories of known formulas.
            cmbCategory.Populate(Types.Formulas.QuickList(p => p.Category, true), c => new ItemData(c, 0));

            // The error list context is created here, so RunFormula and FormClosing depend on Load
            // having run.
            _ErrLstInfo = new ErrorListContext(ErrorList, "Formula", Handle.ToString(), _Formula.Name);

            // The editor and chart are initialized before LoadBranches, because loading selects
            // rows and writes text into the editor.
            codeEditor1.Initialize(IdeApp, CodeEditorContextExt.Default);
            
            // The chart runs in preview mode without its data grid.
            SeriesDataChart1.PreviewMode = true;	
            SeriesDataChart1.Initialize(IdeApp);
            SeriesDataChart1.GridPlacement = DataGridPlacement.None;

            // show formula

            ShowFormula();
            // Loading the branches also loads the selected branch's code through the selection
            // handler.
            LoadBranches();

            // Without update rights, category, description and code become read-only.
            if (!_Acquired)
            {
                cmbCategory.Enabled = false;
                txtDescription.ReadOnly = true;
                codeEditor1.ReadOnly = true;
            }

            // Reset last, because filling the category and description boxes has already set
            // _Changed.
            _Changed = false;
        }

        /// <summary>
        ///     OnFormularFormClosing
        ///     <br/>
        ///     Prompts to save any changed made within the <see cref="IdeFormExt" />.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        ///     The <see cref="System.Windows.Forms.FormClosingEventArgs" /> instance containing the event data.
        /// </param>
        private void frmFormulaTab_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only when there are unsaved changes and update rights.
            if (Changed)
            {
                // Only a user close or a Task Manager close prompts; any other close reason skips
                // the prompt and discards the changes.
                if (e.CloseReason == CloseReason.TaskManagerClosing || e.CloseReason == CloseReason.UserClosing)
                {
                    switch (
                        TaskDialog.Show(ResModule.LoadResString(239, Text), TaskDialogIcon.Question,
                            TaskDialogButton.Yes | TaskDialogButton.No | TaskDialogButton.Cancel))
                    {
                        case TaskDialogButton.Yes:
                        {
                            // Yes saves; if the save fails or the reason prompt is cancelled, the
                            // form stays open.
                            if (!SaveFormula())
                            {
                                e.Cancel = true;
                                return;
                            }

                            break;
                        }
                        case TaskDialogButton.Cancel:
                        {
                            // Cancel keeps the form open; No falls through and closes without
                            // saving.
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }

            // Clears this tab's errors, removes the editor from quick find and tells the IDE
            // manager that the formula is closed.
            _ErrLstInfo.Clear();
            IdeCom.QuickFindReplace.RemoveView(codeEditor1);
            MyApp.IdeManager.CloseFormula(_Formula.Id);
        }

        /// <summary>
        ///     OnFormulaFormClosed
        ///     <br/>
        ///     Cleans up resources.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        ///     The <see cref="System.Windows.Forms.FormClosedEventArgs" /> instance containing the event data.
        /// </param>
        private void frmFormulaTab_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The form is disposed as soon as it has closed.
            Dispose();
        }

        #endregion

        #region Helpers

        /// <summary>
        ///     Initializes the controls.
        /// </summary>
        private void InitializeControls()
        {
            SuspendLayout();

            // The chart is created in code. Its location and size are replaced by Dock = Fill once
            // it is inside pnlChart.
            SeriesDataChart1 = new SeriesDataChart
            {
                Name = "SeriesDataChart1",
                Location = new Point(50, 233),
                Size = new Size(388, 189),
                TabIndex = 2
            };

            pnlChart.Controls.Add(SeriesDataChart1);
            SeriesDataChart1.Dock = DockStyle.Fill;
            // The chart's command event is routed here so the range command can re-run the
            // formula.
            SeriesDataChart1.CmdExecute += SeriesDataChart1_CmdExecute;

            ResumeLayout();
        }


        #endregion

    }
}
