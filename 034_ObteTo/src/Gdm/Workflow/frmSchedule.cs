/*
 * Edits a job's schedule and an optional activation, which is a condition polled before the job
 * runs. On load the form fills the condition and activation lists, hands the job's schedule to the
 * embedded SchedulePicker, and maps any stored activation back onto the controls. OK copies the
 * picker's schedule into the job, rebuilds the activation from the controls, and publishes the job
 * through the manager's SelJob. Cancel Schedule clears the job's timer. Most change handlers
 * re-enable OK, and read-only mode disables the activation inputs.
 */
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Workflow.API;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using Timer = ObteTo.Gdm.Workflow.API.Timer;

namespace ObteTo.Gdm.Workflow
{
    internal class frmSchedule : Form
    {
        private readonly WorkflowManager _Manager;
        /// <summary>
        /// Never null: the constructor substitutes a new Job when none is passed.
        /// </summary>
        private readonly Job _Job;
        private readonly bool _ReadOnly;

        // Activation check conditions
        private const int ACHK_ONCE = 1;
        /// <summary>
        /// These values are the data attached to the cmbCondition items in load order 1 to 5.
        /// SetActivation switches on SelectedIndex, which relies on index = value - 1.
        /// </summary>
        private const int ACHK_UNTILNEXTRUN = 2;
        private const int ACHK_TIMES = 3;
        private const int ACHK_HOURS = 4;
        private const int ACHK_MINUTES = 5;

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private ComboBox cmbActivation;
        private Label label5;
        private NumericUpDown udTestInterval;
        private TextBox txtEffectiveDate;
        private CheckBox chkActivations;
        private Label label13;
        private ComboBox cmbCondition;
        private Label label12;
        private Label label10;
        private NumericUpDown udTimes;
        private Button btnCancelSchedule;
        private Button btnConfigure;
        private GroupBox gbActivation;
        internal PictureBox imgActivation;
        private CheckBox chkUseActivation;
        private Label lblActivationInfo;
        private SchedulePicker schedulePicker1;
        private CheckBox chkLastAttempt;

        public frmSchedule(WorkflowManager manager, Job job, bool readOnly)
        {
            InitializeComponent();
            _Manager = manager;
            // A missing job becomes an empty Job, so the rest of the form can dereference _Job
            // without checks.
            _Job = job ?? new Job();
            _ReadOnly = readOnly;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If the picker rejects its current input, the dialog stays open and the job is
            // untouched.
            if (!schedulePicker1.CanSchedule())
            {
                return;
            }

            // The schedule is copied first, then SetActivation replaces the job's activation with
            // what the controls hold.
            _Job.CopyFrom(schedulePicker1.GetSchedule());
            SetActivation();

            _Manager.SelJob = _Job;

            Close();
            DialogResult = DialogResult.OK;
        }

        private void btnCancelSchedule_Click(object sender, EventArgs e)
        {
            // Dropping the timer removes the schedule. The dialog still returns OK, so the caller
            // sees a change rather than a cancel.
            _Job.Timer = null;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnConfigure_Click(object sender, EventArgs e)
        {
            if (cmbActivation.SelectedItem == null)
                return;

            // Each activation item shows the activation name and carries its deployment name as
            // Data, matching the FindActivation(deployment, name) lookup.
            Ixbetia.WinACL.ItemData item = (Ixbetia.WinACL.ItemData)cmbActivation.SelectedItem;
            Activation act = _Manager.Deployments.FindActivation(item.Data.ToString(), item.ToString());
            if (act == null)
                return;

            // Read-only forms open the argument editor in RunWith context and otherwise in
            // Schedule context. Anything but OK leaves the job's context as it was.
            if (_Manager.ShowArguments(act, _Job.Context, _ReadOnly ? ArgumentContext.RunWith : ArgumentContext.Schedule, null) != DialogResult.OK)
                return;

            // In read-only mode the arguments are only viewed, so SelArguments is not stored.
            if (_ReadOnly)
                return;

            _Job.Context = _Manager.SelArguments;
            btnOK.Enabled = true;
        }

        private void SetActivation()
        {
            // Cleared first, so an unchecked box or an empty selection saves no activation at all.
            _Job.Activation = null;
            if (!chkUseActivation.Checked || cmbActivation.SelectedItem == null)
                return;

            Ixbetia.WinACL.ItemData item = (Ixbetia.WinACL.ItemData)cmbActivation.SelectedItem;
            _Job.Activation = new JobActivation
            {
                Deployment = item.Data.ToString(),
                Name = item.ToString(),
                ChecksInterval = (int)udTestInterval.Value,
                IsMultiple = chkActivations.Checked,
                EffectiveDate = txtEffectiveDate.Text,
                ActivateOnLastAttempt = chkLastAttempt.Checked
            };

            // The index decides which field is filled. Until next run stores Expiry -1. Hours are
            // stored as minutes: 2 hours gives Expiry 120. The other options store a check count
            // or raw minutes.
            switch (cmbCondition.SelectedIndex)
            {
                case 0:
                    _Job.Activation.NumChecks = 1;
                    break;
                case 1:
                    _Job.Activation.Expiry = -1;
                    break;
                case 2:
                    _Job.Activation.NumChecks = (int)udTimes.Value;
                    break;
                case 3:
                    _Job.Activation.Expiry = (int)udTimes.Value * 60;
                    break;
                case 4:
                    _Job.Activation.Expiry = (int)udTimes.Value;
                    break;
            }
        }

        private void InitializeActivation()
        {
            chkUseActivation.Checked = _Job.Activation != null;
            if (_Job.Activation == null)
                return;

            // This reverses SetActivation. Expiry 0 means a check count: 1 shows as Check once,
            // and any other count shows as a number of times. A positive Expiry divisible by 60 is
            // shown in hours, so 120 reloads as 2 hours while 90 stays 90 minutes.
            switch (_Job.Activation.Expiry)
            {
                case -1:
                    cmbCondition.SelectByData(ACHK_UNTILNEXTRUN);
                    break;

                case 0:
                    if (_Job.Activation.NumChecks == 1)
                        cmbCondition.SelectByData(ACHK_ONCE);
                    else
                    {
                        cmbCondition.SelectByData(ACHK_TIMES);
                        // udTimes is set after the selection because the condition handler resets
                        // udTimes to a per-condition default.
                        udTimes.Value = _Job.Activation.NumChecks;
                    }
                    break;

                default:
                    if ((_Job.Activation.Expiry % 60) == 0)
                    {
                        cmbCondition.SelectByData(ACHK_HOURS);
                        udTimes.Value = _Job.Activation.Expiry / 60;
                    }
                    else
                    {
                        cmbCondition.SelectByData(ACHK_MINUTES);
                        udTimes.Value = _Job.Activation.Expiry;
                    }
                    break;
            }

            udTestInterval.Value = _Job.Activation.ChecksInterval;
            chkActivations.Checked = _Job.Activation.IsMultiple;
            chkLastAttempt.Checked = _Job.Activation.ActivateOnLastAttempt;
            txtEffectiveDate.Text = _Job.Activation.EffectiveDate;

            if (_Job.Activation != null)
            {
                // The activation is matched by its displayed name, which is the item text.
                cmbActivation.SelectByItem(_Job.Activation.Name, true);
            }
        }

        /// <summary>
        /// Mirrors the checkbox onto every activation input. When checked, both selection handlers
        /// are replayed so Configure and udTimes follow the current selections instead of staying
        /// simply enabled.
        /// </summary>
        private void chkUseActivation_CheckedChanged(object sender, EventArgs e)
        {
            cmbActivation.Enabled = chkUseActivation.Checked;
            chkActivations.Enabled = chkUseActivation.Checked;
            chkLastAttempt.Enabled = chkUseActivation.Checked;
            cmbCondition.Enabled = chkUseActivation.Checked;
            udTestInterval.Enabled = chkUseActivation.Checked;
            udTimes.Enabled = chkUseActivation.Checked;
            udTestInterval.Enabled = chkUseActivation.Checked;
            txtEffectiveDate.Enabled = chkUseActivation.Checked;

            if (chkUseActivation.Checked)
            {
                cmbActivation_SelectedIndexChanged(cmbActivation, EventArgs.Empty);
                cmbCondition_SelectedIndexChanged(cmbCondition, EventArgs.Empty);
            }
            else
            {
                btnConfigure.Enabled = false;
                udTimes.Enabled = false;
            }

            btnOK.Enabled = true;
        }

        private void cmbCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCondition.SelectedItem != null)
            {
                // Each selection gives udTimes a starting value: 10 times, 1 hour or 60 minutes.
                // Once and Until next run need no number, so udTimes is disabled and zeroed.
                switch (cmbCondition.GetSelData(0))
                {
                    case ACHK_TIMES:
                        udTimes.Enabled = true;
                        udTimes.Value = 10;
                        break;

                    case ACHK_HOURS:
                        udTimes.Enabled = true;
                        udTimes.Value = 1;
                        break;

                    case ACHK_MINUTES:
                        udTimes.Enabled = true;
                        udTimes.Value = 60;
                        break;

                    default:
                        udTimes.Enabled = false;
                        udTimes.Value = 0;
                        break;
                }
            }
            else
            {
                udTimes.Enabled = false;
            }

            btnOK.Enabled = true;
        }

        private void cmbActivation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Configure is only meaningful once an activation is chosen.
            btnConfigure.Enabled = cmbActivation.SelectedItem != null;
            btnOK.Enabled = true;
        }

        private void schedulePicker1_OnChange(object sender, EventArgs e)
        {
            btnOK.Enabled = true;
        }

        private void frmSchedule_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);

            imgActivation.Image = Resources.GlobalResources.LoadGlbResImage(1510, ImageSize.Large);

            schedulePicker1.Initialize(_Manager.Types);
            // The activation group box is moved into the picker's own layout.
            schedulePicker1.InsertGroupBox(gbActivation);

            cmbCondition.Items.AddRange(new object[]
            {
                new Ixbetia.WinACL.ItemData("Check once", ACHK_ONCE),
                new Ixbetia.WinACL.ItemData("Check until next run", ACHK_UNTILNEXTRUN),
                new Ixbetia.WinACL.ItemData("Check for the following number of times", ACHK_TIMES),
                new Ixbetia.WinACL.ItemData("Check for the following number of hours", ACHK_HOURS),
                new Ixbetia.WinACL.ItemData("Check for the following number of minutes", ACHK_MINUTES),
            });
            cmbCondition.SelectedIndex = 0;

            ResumeLayout();

            // Activations list
            cmbActivation.Items.AddRange(_Manager.Deployments.SelectMany(dp => dp.Activations.Select(activation => new Ixbetia.WinACL.ItemData(activation.Name, dp.Name))).ToArray());
            // The activation list is filled before InitializeActivation, because that method
            // selects an entry by name from it.
            schedulePicker1.SetSchedule(_Job.AsStandardJob(), _ReadOnly);
            InitializeActivation();

            // The picker was already told it is read-only through SetSchedule. Here the caption
            // changes and the activation inputs are locked.
            if (_ReadOnly)
            {
                Text = ResModule.LoadResString(145, Text);

                new TextBox[]
                {
                    txtEffectiveDate
                }.SetReadOnlyState(true);

                new Control[]
                {
                    cmbActivation,
                    cmbCondition,
                    chkActivations,
                    chkLastAttempt,
                    chkUseActivation,
                    udTestInterval,
                    udTimes
                }.SetEnabledState(false);
            }

            // Assigned last to undo the OK enabling done by handlers fired during loading. A job
            // without a timer, or a read-only form, starts with OK and Cancel Schedule disabled.
            btnCancelSchedule.Enabled = !_ReadOnly && _Job.HasTimer;
            btnOK.Enabled = !_ReadOnly && _Job.HasTimer;
        }

        private void frmSchedule_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The owning window, if any, is brought back to the front when the dialog closes.
            Owner?.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK, Configure and every activation input start disabled. The activation inputs' change
        /// events all route to schedulePicker1_OnChange, so any edit there enables OK.
        /// </summary>
        private void InitializeComponent()
        {
            btnOK = new Button();
            btnCancel = new Button();
            udTimes = new NumericUpDown();
            udTestInterval = new NumericUpDown();
            txtEffectiveDate = new TextBox();
            chkActivations = new CheckBox();
            label13 = new Label();
            cmbCondition = new ComboBox();
            label12 = new Label();
            label10 = new Label();
            btnConfigure = new Button();
            cmbActivation = new ComboBox();
            label5 = new Label();
            btnCancelSchedule = new Button();
            gbActivation = new GroupBox();
            chkLastAttempt = new CheckBox();
            lblActivationInfo = new Label();
            chkUseActivation = new CheckBox();
            imgActivation = new PictureBox();
            schedulePicker1 = new SchedulePicker();
            ((ISupportInitialize)udTimes).BeginInit();
            ((ISupportInitialize)udTestInterval).BeginInit();
            gbActivation.SuspendLayout();
            ((ISupportInitialize)imgActivation).BeginInit();
            SuspendLayout();
            //
            // btnOK
            //
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Enabled = false;
            btnOK.Location = new Point(324, 642);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 24);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(409, 642);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // udTimes
            //
            udTimes.Enabled = false;
            udTimes.Location = new Point(346, 110);
            udTimes.Name = "udTimes";
            udTimes.Size = new Size(41, 20);
            udTimes.TabIndex = 9;
            udTimes.TextAlign = HorizontalAlignment.Center;
            udTimes.ValueChanged += schedulePicker1_OnChange;
            //
            // udTestInterval
            //
            udTestInterval.Enabled = false;
            udTestInterval.Location = new Point(161, 84);
            udTestInterval.Maximum = 1440;
            udTestInterval.Name = "udTestInterval";
            udTestInterval.Size = new Size(47, 20);
            udTestInterval.TabIndex = 5;
            udTestInterval.TextAlign = HorizontalAlignment.Center;
            udTestInterval.ValueChanged += schedulePicker1_OnChange;
            //
            // txtEffectiveDate
            //
            txtEffectiveDate.Enabled = false;
            txtEffectiveDate.Location = new Point(102, 137);
            txtEffectiveDate.Name = "txtEffectiveDate";
            txtEffectiveDate.Size = new Size(283, 20);
            txtEffectiveDate.TabIndex = 11;
            txtEffectiveDate.TextChanged += schedulePicker1_OnChange;
            //
            // chkActivations
            //
            chkActivations.AutoSize = true;
            chkActivations.Enabled = false;
            chkActivations.Location = new Point(102, 163);
            chkActivations.Name = "chkActivations";
            chkActivations.Size = new Size(143, 17);
            chkActivations.TabIndex = 12;
            chkActivations.Text = "Allow multiple activations";
            chkActivations.UseVisualStyleBackColor = true;
            chkActivations.CheckedChanged += schedulePicker1_OnChange;
            //
            // label13
            //
            label13.AutoSize = true;
            label13.Location = new Point(12, 140);
            label13.Name = "label13";
            label13.Size = new Size(76, 13);
            label13.TabIndex = 10;
            label13.Text = "E&ffective date:";
            //
            // cmbCondition
            //
            cmbCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCondition.Enabled = false;
            cmbCondition.FormattingEnabled = true;
            cmbCondition.Location = new Point(102, 110);
            cmbCondition.Name = "cmbCondition";
            cmbCondition.Size = new Size(238, 21);
            cmbCondition.TabIndex = 8;
            cmbCondition.SelectedIndexChanged += cmbCondition_SelectedIndexChanged;
            //
            // label12
            //
            label12.AutoSize = true;
            label12.Location = new Point(12, 113);
            label12.Name = "label12";
            label12.Size = new Size(59, 13);
            label12.TabIndex = 7;
            label12.Text = "C&onditions:";
            //
            // label10
            //
            label10.AutoSize = true;
            label10.Location = new Point(99, 86);
            label10.Name = "label10";
            label10.Size = new Size(162, 13);
            label10.TabIndex = 4;
            label10.Text = "Test every                     minute(s)";
            //
            // btnConfigure
            //
            btnConfigure.Enabled = false;
            btnConfigure.Location = new Point(374, 80);
            btnConfigure.Name = "btnConfigure";
            btnConfigure.Size = new Size(90, 24);
            btnConfigure.TabIndex = 6;
            btnConfigure.Text = "Config&ure...";
            btnConfigure.UseVisualStyleBackColor = true;
            btnConfigure.Click += btnConfigure_Click;
            //
            // cmbActivation
            //
            cmbActivation.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbActivation.Enabled = false;
            cmbActivation.FormattingEnabled = true;
            cmbActivation.Location = new Point(102, 55);
            cmbActivation.Name = "cmbActivation";
            cmbActivation.Size = new Size(362, 21);
            cmbActivation.Sorted = true;
            cmbActivation.TabIndex = 3;
            cmbActivation.SelectedIndexChanged += cmbActivation_SelectedIndexChanged;
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Location = new Point(12, 58);
            label5.Name = "label5";
            label5.Size = new Size(57, 13);
            label5.TabIndex = 2;
            label5.Text = "&Activation:";
            //
            // btnCancelSchedule
            //
            btnCancelSchedule.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancelSchedule.Enabled = false;
            btnCancelSchedule.Location = new Point(8, 642);
            btnCancelSchedule.Name = "btnCancelSchedule";
            btnCancelSchedule.Size = new Size(120, 24);
            btnCancelSchedule.TabIndex = 0;
            btnCancelSchedule.Text = "Ca&ncel Schedule";
            btnCancelSchedule.UseVisualStyleBackColor = true;
            btnCancelSchedule.Click += btnCancelSchedule_Click;
            //
            // gbActivation
            //
            gbActivation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            gbActivation.Controls.Add(chkLastAttempt);
            gbActivation.Controls.Add(chkActivations);
            gbActivation.Controls.Add(lblActivationInfo);
            gbActivation.Controls.Add(btnConfigure);
            gbActivation.Controls.Add(chkUseActivation);
            gbActivation.Controls.Add(imgActivation);
            gbActivation.Controls.Add(udTestInterval);
            gbActivation.Controls.Add(cmbActivation);
            gbActivation.Controls.Add(label5);
            gbActivation.Controls.Add(label12);
            gbActivation.Controls.Add(label10);
            gbActivation.Controls.Add(cmbCondition);
            gbActivation.Controls.Add(label13);
            gbActivation.Controls.Add(udTimes);
            gbActivation.Controls.Add(txtEffectiveDate);
            gbActivation.Location = new Point(8, 419);
            gbActivation.Name = "gbActivation";
            gbActivation.Size = new Size(481, 213);
            gbActivation.TabIndex = 2;
            gbActivation.TabStop = false;
            //
            // chkLastAttempt
            //
            chkLastAttempt.AutoSize = true;
            chkLastAttempt.Enabled = false;
            chkLastAttempt.Location = new Point(102, 186);
            chkLastAttempt.Name = "chkLastAttempt";
            chkLastAttempt.Size = new Size(137, 17);
            chkLastAttempt.TabIndex = 13;
            chkLastAttempt.Text = "Activate on last attempt";
            chkLastAttempt.UseVisualStyleBackColor = true;
            chkLastAttempt.CheckedChanged += schedulePicker1_OnChange;
            //
            // lblActivationInfo
            //
            lblActivationInfo.Location = new Point(99, 19);
            lblActivationInfo.Name = "lblActivationInfo";
            lblActivationInfo.Size = new Size(365, 32);
            lblActivationInfo.TabIndex = 1;
            lblActivationInfo.Text = "You can add an activation to a schedule to poll for an event to happen before executing the job.";
            //
            // chkUseActivation
            //
            chkUseActivation.AutoSize = true;
            chkUseActivation.Location = new Point(9, 0);
            chkUseActivation.Name = "chkUseActivation";
            chkUseActivation.Size = new Size(94, 17);
            chkUseActivation.TabIndex = 0;
            chkUseActivation.Text = "Use activation";
            chkUseActivation.UseVisualStyleBackColor = true;
            chkUseActivation.CheckedChanged += chkUseActivation_CheckedChanged;
            //
            // imgActivation
            //
            imgActivation.Location = new Point(8, 19);
            imgActivation.Name = "imgActivation";
            imgActivation.Size = new Size(32, 32);
            imgActivation.TabIndex = 15;
            imgActivation.TabStop = false;
            //
            // schedulePicker1
            //
            schedulePicker1.Location = new Point(8, 8);
            schedulePicker1.MinimumSize = new Size(471, 376);
            schedulePicker1.Name = "schedulePicker1";
            schedulePicker1.Size = new Size(481, 408);
            schedulePicker1.TabIndex = 1;
            schedulePicker1.Tag = "471, 376";
            schedulePicker1.OnChange += schedulePicker1_OnChange;
            //
            // frmSchedule
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(498, 675);
            Controls.Add(gbActivation);
            Controls.Add(btnCancelSchedule);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(schedulePicker1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSchedule";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Scheduler";
            FormClosed += frmSchedule_FormClosed;
            Load += frmSchedule_Load;
            ((ISupportInitialize)udTimes).EndInit();
            ((ISupportInitialize)udTestInterval).EndInit();
            gbActivation.ResumeLayout(false);
            gbActivation.PerformLayout();
            ((ISupportInitialize)imgActivation).EndInit();
            ResumeLayout(false);
        }
    }
}
