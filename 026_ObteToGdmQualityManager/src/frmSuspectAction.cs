/*
 * Shows a modal dialog for applying one suspect action to a set of data suspects and, on OK,
 * passes them with a reason, an optional workflow and action-specific variables to the quality
 * manager. The constructor stores the manager, suspects and action, and the Load handler then
 * builds the grouped report, sets the title and prompt, and fills the context and workflow combos.
 * The action decides which controls appear and which input OK requires. The reason box and both
 * combos share one change handler that enables OK. Load disables OK at its very end, so the user
 * must edit or select something before the action can run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;
using AxXtremeReportControl;
using XtremeReportControl;
using Sun = Ixbetia.WinACL;
using static Ixbetia.WinACL.ListControlExtensions;

namespace ObteTo.Gdm.QualityManager
{
    /// <summary>
    /// Modal dialog that lists suspects grouped by Uri, test and message, collects a reason and a
    /// per-action choice, and hands them to QualityManager.ExecSuspectAction.
    /// </summary>
    internal class frmSuspectAction : Form
    {
        #region Private Fields

        /// <summary>
        /// Supplies the user and workgroup lookups for Allocate, the workflow flag and list, and
        /// ExecSuspectAction itself.
        /// </summary>
        private readonly QualityManager _Manager;
        /// <summary>
        /// The full collection, not the grouped rows, is what ExecSuspectAction receives, so
        /// grouping only changes what is displayed.
        /// </summary>
        private readonly DataSuspects _Suspects;
        /// <summary>
        /// Chooses the title, prompt text, whether the context combo is shown, and which selection
        /// btnOK_Click requires.
        /// </summary>
        private readonly SuspectActionStatus _Action;

        private IContainer components;
        private GroupBox gbDetails;
        private PictureBox pbAction;
        internal AxReportControl rptSuspects;
        private Label lblInfo;
        private ComboBox cmbWorkflow;
        private TextBox txtReason;
        private Label label1;
        private ComboBox cmbContext;
        private Label lblContext;
        protected Button btnCancel;
        protected Button btnOK;
        private GroupBox gbWorkflow;
        private Label lblWokflow;
        private PictureBox pbWorkflow;
        private Label lblAlert;
        private PictureBox pbAlert;

        #endregion Private Fields

        #region Public Constructors and Destructors

        /// <summary>
        /// Builds the controls first. The fields are only read in the Load and OK handlers, which
        /// run after construction, so their order here does not matter.
        /// </summary>
        public frmSuspectAction(QualityManager manager, DataSuspects suspects, SuspectActionStatus action)
        {
            InitializeComponent();

            _Manager = manager;
            // A null collection becomes an empty one, so the dialog opens with an empty list.
            _Suspects = suspects ?? new DataSuspects();
            _Action = action;
        }

        /// <summary>
        /// Frees the designer container along with the form's own resources when the form is
        /// disposed explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Public Constructors and Destructors

        #region Private Methods

        /// <summary>
        /// Checks the context selection the action requires, builds the variables, runs the action
        /// through the manager, and only then closes with OK. A missing choice returns before the
        /// manager is called.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Stays empty for actions without a context combo and is passed to the manager in that
            // state.
            Variables vars = new Variables();

            // Only Allocate and AutoCorrect need a context choice. All other actions run with an
            // empty variable set.
            switch (_Action)
            {
                case SuspectActionStatus.Allocate:
                    if (cmbContext.SelectedItem != null)
                    {
                        var data = (Sun.ItemData)cmbContext.SelectedItem;
                        // The tag is set when the list is built: 1603 marks users, 1609
                        // workgroups. Any tag other than 1603 is resolved as a workgroup.
                        if (data.GetTag<int>(0).Equals(1603))
                        {
                            // The stored data is the user's Id, and it is turned back into a
                            // username for the variable.
                            vars.Add(new Variable("allocateTo", _Manager.Security.Users.GetUsername(data.GetData<int>(0))));
                        }
                        else
                        {
                            // The workgroup Id is resolved to its name through Workgroups.GetName.
                            vars.Add(new Variable("allocateTo", _Manager.Security.Workgroups.GetName(data.GetData<int>(0), "")));
                        }
                    }
                    else
                    {
                        // Shows an information message for the missing choice and moves focus to
                        // the combo that needs a value.
                        Sun.TaskDialog.Show(GqmGlobals.LoadResString(118), Sun.TaskDialogIcon.Information,
                            Sun.TaskDialogButton.OK);
                        cmbContext.Select();
                        // Returning here leaves the dialog open with no result so the user can
                        // pick a value.
                        return;
                    }
                    break;

                case SuspectActionStatus.AutoCorrection:
                    if (cmbContext.SelectedItem != null)
                    {
                        // The algorithm is passed by its display text.
                        vars.Add(new Variable("algorithm", cmbContext.Text));
                    }
                    else
                    {
                        // Same handling as Allocate, with a different resource message.
                        Sun.TaskDialog.Show(GqmGlobals.LoadResString(119), Sun.TaskDialogIcon.Information,
                            Sun.TaskDialogButton.OK);
                        cmbContext.Select();
                        return;
                    }
                    break;
            }

            // The workflow comes from the selected item's data, with null as the fallback. When
            // workflows are off, the combo is never filled, so the fallback is what gets passed.
            // An exception thrown here skips setting the result and closing.
            _Manager.ExecSuspectAction(_Action, cmbWorkflow.GetSelData<WorkflowInfo>(null), _Suspects, txtReason.Text, vars);

            // Setting DialogResult already ends a modal dialog. Close is also called for when the
            // form is not shown modally.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Passes the key data from the report's key event to the SelectRow list-control extension.
        /// </summary>
        private void rptSuspects_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            rptSuspects.SelectRow(e.GetKeyData());
        }

        private void txtReason_TextChanged(object sender, EventArgs e)
        {
            // Shared by txtReason, cmbContext and cmbWorkflow, so any edit or selection enables
            // OK. It is never disabled again, even if the reason is cleared.
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Runs once before the form is shown. The order of steps is report, then action-specific
        /// layout, then workflow, then OK disabled.
        /// </summary>
        private void frmSuspectAction_Load(object sender, EventArgs e)
        {
            // Layout control suspended for performance
            SuspendLayout();

            // Applied first, so the controls configured below keep their own settings.
            SettingsManager.ApplyTheme(this);

            pbAction.Image = GlobalResources.LoadGlbResImage(2303, ImageSize.Large);

            //
            // populate rptSuspects
            //
            rptSuspects.Icons = ResourceManager.ReportIcons;
            // Column 0 has no header text and holds only the icon.
            rptSuspects.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.None);
            rptSuspects.Columns.Add(1, "Uri", 100, ReportColumnOption.Groupable | ReportColumnOption.Sortable | ReportColumnOption.Visible);
            rptSuspects.Columns.Add(2, "Test Name", 75, ReportColumnOption.Groupable | ReportColumnOption.Sortable | ReportColumnOption.Visible);
            rptSuspects.Columns.Add(3, "Suspects", 50, ReportColumnOption.Groupable | ReportColumnOption.Sortable | ReportColumnOption.Visible);
            rptSuspects.Columns.Add(4, "Message", 120, ReportColumnOption.Sortable | ReportColumnOption.Visible);

            // Suspects with the same Uri, TestName and Message, compared ignoring case, collapse
            // into one row whose count shows how many were merged. Two entries differing only in
            // letter case give one row with a count of 2.
            var suspects = new Dictionary<string, KeyValuePair<DataSuspect, int>>(StringComparer.OrdinalIgnoreCase);

            foreach (var suspect in _Suspects)
            {
                // The grouping key is the three fields joined without a separator.
                var key = suspect.Uri + suspect.TestName + suspect.Message;

                if (suspects.ContainsKey(key))
                {
                    var data = suspects[key];
                    // KeyValuePair cannot be modified, so the entry is replaced with the count
                    // raised by one, keeping the first suspect seen.
                    suspects[key] = new KeyValuePair<DataSuspect, int>(data.Key, data.Value + 1);
                }
                else
                {
                    suspects.Add(key, new KeyValuePair<DataSuspect, int>(suspect, 1));
                }
            }

            ReportRecord record;

            // Adds one record per group, taking Uri, test name and message from the first suspect
            // seen in that group.
            foreach (var suspect in suspects)
            {
                // Items must be added in column index order, 0 to 4, to land under the matching
                // headers.
                record = rptSuspects.Records.Add();

                record.AddItem(String.Empty).Icon = 2302;
                record.AddItem(suspect.Value.Key.Uri);
                record.AddItem(Strings.Trim(suspect.Value.Key.TestName));
                // The merged count fills the Suspects column, so a group of three suspects shows
                // 3.
                record.AddItem(suspect.Value.Value);
                record.AddItem(Strings.Trim(suspect.Value.Key.Message));
            }

            // Records added above are not displayed until Populate is called.
            rptSuspects.Populate();

            //
            // set form properties
            //
            switch (_Action)
            {
                case SuspectActionStatus.Approve:
                    Text = "Approve Suspects";
                    lblInfo.Text = GqmGlobals.LoadResString(112);
                    // Without a context combo, the report grows into the freed space by the combo
                    // height plus a 6 px gap, e.g. 21 + 6 = 27 px.
                    rptSuspects.Height += cmbContext.Height + 6;
                    break;

                case SuspectActionStatus.ChaseVendor:
                    Text = "Chase Data Supplier";
                    lblInfo.Text = GqmGlobals.LoadResString(113);
                    rptSuspects.Height += cmbContext.Height + 6;
                    break;

                case SuspectActionStatus.Allocate:
                    Text = "Allocate Data Suspects";
                    lblInfo.Text = GqmGlobals.LoadResString(115);
                    // Marks the combo as required, which matches the check in btnOK_Click.
                    GlobalResources.AddFieldReqIcon(new Control[] { cmbContext }, false);
                    lblContext.Text = "&Allocate to:";
                    lblContext.Visible = true;
                    cmbContext.Visible = true;
                    // Users and workgroups share one list and are sorted together.
                    var list = new List<Sun.ItemData>(100);
                    list.AddRange(_Manager.Security.Users.Select(user => new Sun.ItemData(user.DisplayName, user.Id, 1603)));
                    list.AddRange(_Manager.Security.Workgroups.Select(wg => new Sun.ItemData(wg.Name, wg.Id, 1609)));
                    // Sorting places users and workgroups in one combined order.
                    list.Sort();
                    cmbContext.Items.Clear();
                    // Each item carries the Id as data and a tag telling user from workgroup,
                    // which btnOK_Click reads.
                    cmbContext.Items.AddRange(list.ToArray());
                    break;

                case SuspectActionStatus.AutoCorrection:
                    Text = "Auto-Correct Data Suspects";
                    lblInfo.Text = GqmGlobals.LoadResString(116);
                    GlobalResources.AddFieldReqIcon(new Control[] { cmbContext }, false);
                    lblContext.Text = "&Algorithm:";
                    lblContext.Visible = true;
                    cmbContext.Visible = true;
                    cmbContext.Items.Clear();
                    // There is only one option, but a DropDownList combo starts with nothing
                    // selected, so the user must still pick it or OK shows a message.
                    cmbContext.Items.Add("Linear Interpolation");
                    break;

                // Like Approve and ChaseVendor, this hides the context combo, so btnOK_Click sends
                // no variables.
                case SuspectActionStatus.StatusChange:
                    Text = "Mark as Non-Issue";
                    lblInfo.Text = GqmGlobals.LoadResString(114);
                    rptSuspects.Height += cmbContext.Height + 6;
                    break;
            }

            //
            //  workflow 
            //
            if (_Manager.UseWorkflow)
            {
                gbWorkflow.Visible = true;
                pbWorkflow.Image = GqmGlobals.LoadResImage(@"Workflow", ImageSize.Large);
                lblWokflow.Text = GqmGlobals.LoadResString(117);
                cmbWorkflow.Items.Clear();
                // Each item stores its WorkflowInfo as data, which btnOK_Click reads back with
                // GetSelData.
                cmbWorkflow.Populate(_Manager.GetActionWorkflows(_Action), p => new Sun.ItemData(p.DisplayName, p), PopulateOption.Default);
                // The workflow choice is only offered when more than one entry is listed;
                // otherwise the combo is locked and an alert is shown.
                if (cmbWorkflow.Items.Count > 1)
                {
                    // The alert image and text are cleared, so the placeholder text from the
                    // designer never shows.
                    cmbWorkflow.Enabled = true;
                    pbAlert.Image = null;
                    lblAlert.Text = null;
                }
                else
                {
                    // With one entry or none, the user cannot change the choice. Whatever the
                    // populate step selected, if anything, is what gets passed.
                    cmbWorkflow.Enabled = false;
                    pbAlert.Image = GlobalResources.LoadGlbResImage(1760, ImageSize.Small);
                    lblAlert.Text = GqmGlobals.LoadResString(120);
                }
            }
            else
            {
                // A hidden group still takes part in tab order unless it is also disabled, so the
                // combo is disabled as well.
                gbWorkflow.Visible = false;
                cmbWorkflow.Enabled = false;
                // Takes up the hidden workflow group (97 px high, plus the gap). The
                // bottom-anchored buttons move from y 496 to 396, just under gbDetails, which ends
                // at 387.
                Height -= 100;
            }

            // The layout is resumed before OK is disabled, so no layout pass depends on the
            // button's state.
            ResumeLayout();

            // Disabled last, after both combos are filled: their SelectedIndexChanged events call
            // txtReason_TextChanged, so any selection change raised while populating would
            // otherwise leave OK enabled before the user has touched anything.
            btnOK.Enabled = false;
        }

        /// <summary>
        /// Gives focus back to the owner window after the dialog closes, which keeps it from
        /// falling to another application.
        /// </summary>
        private void frmSuspectAction_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Owner is null when the dialog is shown without one.
            Owner?.Activate();
        }

        #endregion Private Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and places the controls. It sets OK as the accept button and Cancel as the
        /// cancel button with DialogResult.Cancel, starts OK disabled, and wires the shared change
        /// handler to the reason box and both combos.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSuspectAction));
            this.gbDetails = new GroupBox();
            this.rptSuspects = new AxReportControl();
            this.lblContext = new Label();
            this.cmbContext = new ComboBox();
            this.txtReason = new TextBox();
            this.label1 = new Label();
            this.lblInfo = new Label();
            this.pbAction = new PictureBox();
            this.cmbWorkflow = new ComboBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.gbWorkflow = new GroupBox();
            this.lblAlert = new Label();
            this.pbAlert = new PictureBox();
            this.lblWokflow = new Label();
            this.pbWorkflow = new PictureBox();
            this.gbDetails.SuspendLayout();
            ((ISupportInitialize)(this.rptSuspects)).BeginInit();
            ((ISupportInitialize)(this.pbAction)).BeginInit();
            this.gbWorkflow.SuspendLayout();
            ((ISupportInitialize)(this.pbAlert)).BeginInit();
            ((ISupportInitialize)(this.pbWorkflow)).BeginInit();
            this.SuspendLayout();
            //
            // gbDetails
            //
            this.gbDetails.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbDetails.Controls.Add(this.rptSuspects);
            this.gbDetails.Controls.Add(this.lblContext);
            this.gbDetails.Controls.Add(this.cmbContext);
            this.gbDetails.Controls.Add(this.txtReason);
            this.gbDetails.Controls.Add(this.label1);
            this.gbDetails.Controls.Add(this.lblInfo);
            this.gbDetails.Controls.Add(this.pbAction);
            this.gbDetails.Location = new Point(8, 8);
            this.gbDetails.Name = "gbDetails";
            this.gbDetails.Size = new Size(627, 379);
            this.gbDetails.TabIndex = 0;
            this.gbDetails.TabStop = false;
            this.gbDetails.Text = "Details";
            //
            // rptSuspects
            //
            this.rptSuspects.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rptSuspects.Location = new Point(12, 58);
            this.rptSuspects.Name = "rptSuspects";
            this.rptSuspects.OcxState = (AxHost.State)resources.GetObject("rptSuspects.OcxState");
            this.rptSuspects.Size = new Size(603, 219);
            this.rptSuspects.TabIndex = 1;
            this.rptSuspects.KeyDownEvent += new _DReportControlEvents_KeyDownEventHandler(this.rptSuspects_KeyDownEvent);
            //
            // lblContext
            //
            this.lblContext.AutoSize = true;
            this.lblContext.Location = new Point(9, 295);
            this.lblContext.Name = "lblContext";
            this.lblContext.Size = new Size(60, 13);
            this.lblContext.TabIndex = 2;
            this.lblContext.Text = "&Allocate to:";
            this.lblContext.Visible = false;
            //
            // cmbContext
            //
            this.cmbContext.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbContext.FormattingEnabled = true;
            this.cmbContext.Location = new Point(86, 292);
            this.cmbContext.Name = "cmbContext";
            this.cmbContext.Size = new Size(350, 21);
            this.cmbContext.TabIndex = 3;
            this.cmbContext.Visible = false;
            this.cmbContext.SelectedIndexChanged += new EventHandler(this.txtReason_TextChanged);
            //
            // txtReason
            //
            this.txtReason.Location = new Point(86, 319);
            this.txtReason.Multiline = true;
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new Size(350, 45);
            this.txtReason.TabIndex = 5;
            this.txtReason.TextChanged += new EventHandler(this.txtReason_TextChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 322);
            this.label1.Name = "label1";
            this.label1.Size = new Size(47, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "&Reason:";
            //
            // lblInfo
            //
            this.lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblInfo.Location = new Point(86, 20);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(523, 32);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "info...";
            //
            // pbAction
            //
            this.pbAction.Location = new Point(12, 20);
            this.pbAction.Name = "pbAction";
            this.pbAction.Size = new Size(32, 32);
            this.pbAction.TabIndex = 17;
            this.pbAction.TabStop = false;
            //
            // cmbWorkflow
            //
            this.cmbWorkflow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbWorkflow.FormattingEnabled = true;
            this.cmbWorkflow.Location = new Point(86, 63);
            this.cmbWorkflow.Name = "cmbWorkflow";
            this.cmbWorkflow.Size = new Size(350, 21);
            this.cmbWorkflow.TabIndex = 1;
            this.cmbWorkflow.SelectedIndexChanged += new EventHandler(this.txtReason_TextChanged);
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(555, 496);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point(469, 496);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // gbWorkflow
            //
            this.gbWorkflow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbWorkflow.Controls.Add(this.lblAlert);
            this.gbWorkflow.Controls.Add(this.pbAlert);
            this.gbWorkflow.Controls.Add(this.lblWokflow);
            this.gbWorkflow.Controls.Add(this.pbWorkflow);
            this.gbWorkflow.Controls.Add(this.cmbWorkflow);
            this.gbWorkflow.Location = new Point(8, 393);
            this.gbWorkflow.Name = "gbWorkflow";
            this.gbWorkflow.Size = new Size(627, 97);
            this.gbWorkflow.TabIndex = 1;
            this.gbWorkflow.TabStop = false;
            this.gbWorkflow.Text = "Workflow";
            this.gbWorkflow.Visible = false;
            //
            // lblAlert
            //
            this.lblAlert.AutoSize = true;
            this.lblAlert.Location = new Point(108, 44);
            this.lblAlert.Name = "lblAlert";
            this.lblAlert.Size = new Size(33, 13);
            this.lblAlert.TabIndex = 21;
            this.lblAlert.Text = "info...";
            //
            // pbAlert
            //
            this.pbAlert.Location = new Point(86, 42);
            this.pbAlert.Name = "pbAlert";
            this.pbAlert.Size = new Size(16, 16);
            this.pbAlert.TabIndex = 20;
            this.pbAlert.TabStop = false;
            //
            // lblWokflow
            //
            this.lblWokflow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblWokflow.AutoSize = true;
            this.lblWokflow.Location = new Point(86, 20);
            this.lblWokflow.Name = "lblWokflow";
            this.lblWokflow.Size = new Size(33, 13);
            this.lblWokflow.TabIndex = 0;
            this.lblWokflow.Text = "info...";
            //
            // pbWorkflow
            //
            this.pbWorkflow.Location = new Point(12, 20);
            this.pbWorkflow.Name = "pbWorkflow";
            this.pbWorkflow.Size = new Size(32, 32);
            this.pbWorkflow.TabIndex = 19;
            this.pbWorkflow.TabStop = false;
            //
            // frmSuspectAction
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(644, 527);
            this.Controls.Add(this.gbWorkflow);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbDetails);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSuspectAction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Suspect Action";
            this.FormClosed += new FormClosedEventHandler(this.frmSuspectAction_FormClosed);
            this.Load += new EventHandler(this.frmSuspectAction_Load);
            this.gbDetails.ResumeLayout(false);
            this.gbDetails.PerformLayout();
            ((ISupportInitialize)(this.rptSuspects)).EndInit();
            ((ISupportInitialize)(this.pbAction)).EndInit();
            this.gbWorkflow.ResumeLayout(false);
            this.gbWorkflow.PerformLayout();
            ((ISupportInitialize)(this.pbAlert)).EndInit();
            ((ISupportInitialize)(this.pbWorkflow)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
