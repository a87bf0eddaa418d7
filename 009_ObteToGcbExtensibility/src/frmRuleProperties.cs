/*
 * Dialog that edits one rule in place. Load copies the rule's fields into the controls, disables
 * them when read-only, and then disables OK. The change events of almost every editing control go
 * to txtName_TextChanged, which re-enables OK after the user edits something. On OK, the trimmed
 * name must be non-empty and must not match, ignoring case, another rule in the collection. Only
 * then are all control values written back to the rule, the rule is handed to the manager as its
 * selected rule, and the dialog closes with OK.
 */
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gcb.Extensibility
{
    internal class frmRuleProperties : Form
    {
        /// <summary>
        /// Supplies the common dialogs used by the timer button and receives the edited rule as its
        /// selected rule.
        /// </summary>
        private readonly GcbManager _Manager;
        /// <summary>
        /// The set searched for duplicate names; the edited rule is skipped in that search by
        /// Equals.
        /// </summary>
        private readonly Rules _Rules;
        private readonly Rule _SelRule;
        /// <summary>
        /// When true, Load disables every control in the three group boxes, so OK can never become
        /// enabled.
        /// </summary>
        private readonly bool _ReadOnly;

        private IContainer components;
        private DateTimePicker dtpDateExpires;
        private DateTimePicker dtpDateEffective;
        private TextBox txtName;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private CheckBox chkAutoFocus;
        private CheckBox chkLockOnActive;
        private CheckBox chkNoLoop;
        private NumericUpDown udDuration;
        private Label label6;
        private NumericUpDown udSalience;
        private Label label5;
        private ComboBox cmbDialect;
        private Label label4;
        private Label label3;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox gbGeneral;
        private PictureBox pbProperties;
        private Label lblProperties;
        private GroupBox gbGroups;
        private PictureBox pbGroups;
        private Label lblGroups;
        private GroupBox gbActivation;
        private Label lblActivation;
        private PictureBox pbActivation;
        private Label label1;
        internal TextBox txtDescription;
        private CheckBox chkEnabled;
        private ComboBox cmbActivationGroup;
        private ComboBox cmbFlowGroup;
        private ComboBox cmbAgendaGroup;
        private Button btnTimer;
        private TextBox txtTimer;
        private Label label2;

        /// <summary>
        /// Only stores its arguments; the controls are not filled until Load runs.
        /// </summary>
        public frmRuleProperties(GcbManager manager, Rules selRules, Rule selRule, bool readOnly)
        {
            // Required by the Windows Form Designer.
            InitializeComponent();

            _Manager = manager;
            _Rules = selRules;
            _SelRule = selRule;
            _ReadOnly = readOnly;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A name made only of whitespace trims to empty and is rejected below.
            string name = ObteTo.Gdm.Core.Strings.Trim(txtName.Text);

            if (name == string.Empty)
            {
                TaskDialog.Show(ResModule.LoadResString(115), TaskDialogIcon.Information, TaskDialogButton.OK);
                txtName.Select();
                return;
            }

            // For example, renaming to "main" while another rule is named "Main" finds that rule
            // and blocks the save. Keeping the edited rule's own name passes, because that rule is
            // excluded.
            Rule rule = _Rules.FirstOrDefault(p => !p.Equals(_SelRule) && string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0);

            if (rule is not null)
            {
                TaskDialog.Show(ResModule.LoadResString(116), TaskDialogIcon.Information, TaskDialogButton.OK);
                txtName.SelectAll();
                txtName.Select();
                return;
            }

            // Both checks run before any field is written, so a rejected OK leaves the rule
            // unchanged.
            _SelRule.Name = name;
            _SelRule.Description = txtDescription.Text;
            _SelRule.Dialect = cmbDialect.Text;
            _SelRule.Salience = (int)udSalience.Value;
            _SelRule.ActivationGroup = cmbActivationGroup.Text;
            _SelRule.AgendaGroup = cmbAgendaGroup.Text;
            _SelRule.AutoFocus = chkAutoFocus.Checked;
            _SelRule.Duration = (int)udDuration.Value;
            _SelRule.LockOnActive = chkLockOnActive.Checked;
            _SelRule.NoLoop = chkNoLoop.Checked;
            _SelRule.IsEnabled = chkEnabled.Checked;
            _SelRule.RuleFlowGroup = cmbFlowGroup.Text;
            // An unchecked picker stores DateTime.MinValue, the same value Load reads back as "no
            // date".
            _SelRule.DateEffective = dtpDateEffective.Checked ? dtpDateEffective.Value : DateTime.MinValue;
            _SelRule.DateExpires = dtpDateExpires.Checked ? dtpDateExpires.Value : DateTime.MinValue;
            _SelRule.Timer = txtTimer.Text.Trim();

            _Manager.SelRule = _SelRule;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnTimer_Click(object sender, EventArgs e)
        {
            // Opens the picker seeded with the current text; cancelling leaves the text as it was.
            if (((CommonDialogs)_Manager.Dialogs).ShowSelectCronRule(txtTimer.Text, CronRuleOption.None, null) == DialogResult.OK)
            {
                txtTimer.Text = ((CommonDialogs)_Manager.Dialogs).SelCronRule;
            }
        }

        private void txtTimer_LostFocus(object sender, EventArgs e)
        {
            string rule = txtTimer.Text.Trim();
            // Rewrites typed text in CronRule's RuleString form, so the value saved by OK is that
            // form; blank text becomes an empty string.
            txtTimer.Text = !string.IsNullOrWhiteSpace(rule) ? new CronRule(rule, CronRuleOption.None).RuleString : string.Empty;
        }


        private void txtTimer_GotFocus(object sender, EventArgs e)
        {
            // While the box has focus, input is limited to CronRule.AllowedCharacters and forced
            // to upper case.
            GdmGlobals.EditFilter.Attach(txtTimer, EditFilterType.Custom, CronRule.AllowedCharacters, CharacterCasing.Upper);
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Shared handler for nearly every editing control, including the date pickers, check
            // boxes, spinners and combos.
            btnOK.Enabled = true;
        }

        private void frmRuleProperties_Load(object sender, EventArgs e)
        {
            // Layout is held while the theme, icons and captions are applied.
            this.SuspendLayout();

            SettingsManager.ApplyTheme(this);

            pbProperties.Image = GlobalResources.LoadGlbResImage(833, ImageSize.Small);
            pbGroups.Image = GlobalResources.LoadGlbResImage(722, ImageSize.Small);
            pbActivation.Image = GlobalResources.LoadGlbResImage(1404, ImageSize.Small);
            btnTimer.Image = GlobalResources.LoadGlbResImage(1136, ImageSize.Small);

            lblProperties.Text = ResModule.LoadResString(118);
            lblGroups.Text = ResModule.LoadResString(119);
            lblActivation.Text = ResModule.LoadResString(120);

            // The agenda combo is not a drop-down list, so names outside these five can still be
            // typed.
            cmbAgendaGroup.Items.AddRange(new object[] { "CLEANUP", "INIT", "MAIN", "POSTVAL", "PREVAL" });

            this.ResumeLayout();

            txtName.Text = _SelRule.Name;
            txtDescription.Text = _SelRule.Description;
            udSalience.SetValue(_SelRule.Salience);
            cmbDialect.Text = _SelRule.Dialect;

            // DateTime.MinValue marks an unset date, so the picker is shown unchecked instead of
            // displaying that value.
            if (_SelRule.DateEffective > DateTime.MinValue)
            {
                dtpDateEffective.SetValue(_SelRule.DateEffective);
                dtpDateEffective.Checked = true;
            }
            else
            {
                dtpDateEffective.Checked = false;
            }

            if (_SelRule.DateExpires > DateTime.MinValue)
            {
                dtpDateExpires.SetValue(_SelRule.DateExpires);
                dtpDateExpires.Checked = true;
            }
            else
            {
                dtpDateExpires.Checked = false;
            }

            udDuration.SetValue(_SelRule.Duration);
            cmbFlowGroup.Text = _SelRule.RuleFlowGroup;
            cmbActivationGroup.Text = _SelRule.ActivationGroup;
            cmbAgendaGroup.Text = _SelRule.AgendaGroup;
            chkAutoFocus.Checked = _SelRule.AutoFocus;
            chkLockOnActive.Checked = _SelRule.LockOnActive;
            chkNoLoop.Checked = _SelRule.NoLoop;
            chkEnabled.Checked = _SelRule.IsEnabled;
            txtTimer.Text = ObteTo.Gdm.Core.Strings.Trim(_SelRule.Timer);

            if (_ReadOnly)
            {
                WinGlobals.SetCtlsEnabledState(gbGeneral, false, ControlKind.All, true);
                WinGlobals.SetCtlsEnabledState(gbGroups, false, ControlKind.All, true);
                WinGlobals.SetCtlsEnabledState(gbActivation, false, ControlKind.All, true);
            }

            // This must stay last, because filling the controls above raises change events that
            // enable OK. Disabling it here keeps OK off until the user actually edits something.
            btnOK.Enabled = false;
        }

        private void frmRuleProperties_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Hands activation back to the owning window, if there is one, after the dialog
            // closes.
            Owner?.Activate();
        }

        /// <summary>
        /// Disposes the designer container, if one exists, before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: this also wires the change events to txtName_TextChanged, sets the
        /// Salience minimum to -100, and makes the dialect combo a fixed "mvel"/"java" list.
        /// </summary>
        private void InitializeComponent()
        {
            dtpDateExpires = new DateTimePicker();
            dtpDateEffective = new DateTimePicker();
            txtName = new TextBox();
            label11 = new Label();
            label10 = new Label();
            label9 = new Label();
            label8 = new Label();
            label7 = new Label();
            chkAutoFocus = new CheckBox();
            chkLockOnActive = new CheckBox();
            chkNoLoop = new CheckBox();
            udDuration = new NumericUpDown();
            label6 = new Label();
            udSalience = new NumericUpDown();
            label5 = new Label();
            cmbDialect = new ComboBox();
            label4 = new Label();
            label3 = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            gbGeneral = new GroupBox();
            label2 = new Label();
            btnTimer = new Button();
            txtTimer = new TextBox();
            chkEnabled = new CheckBox();
            label1 = new Label();
            txtDescription = new TextBox();
            lblProperties = new Label();
            pbProperties = new PictureBox();
            gbGroups = new GroupBox();
            cmbActivationGroup = new ComboBox();
            cmbFlowGroup = new ComboBox();
            cmbAgendaGroup = new ComboBox();
            lblGroups = new Label();
            pbGroups = new PictureBox();
            gbActivation = new GroupBox();
            lblActivation = new Label();
            pbActivation = new PictureBox();
            ((ISupportInitialize)udDuration).BeginInit();
            ((ISupportInitialize)udSalience).BeginInit();
            gbGeneral.SuspendLayout();
            ((ISupportInitialize)pbProperties).BeginInit();
            gbGroups.SuspendLayout();
            ((ISupportInitialize)pbGroups).BeginInit();
            gbActivation.SuspendLayout();
            ((ISupportInitialize)pbActivation).BeginInit();
            this.SuspendLayout();
            // 
            // dtpDateExpires
            // 
            dtpDateExpires.CustomFormat = "dd-MMM-yyyy";
            dtpDateExpires.Format = DateTimePickerFormat.Custom;
            dtpDateExpires.Location = new Point(117, 91);
            dtpDateExpires.Name = "dtpDateExpires";
            dtpDateExpires.ShowCheckBox = true;
            dtpDateExpires.Size = new Size(118, 20);
            dtpDateExpires.TabIndex = 4;
            dtpDateExpires.ValueChanged += txtName_TextChanged;
            // 
            // dtpDateEffective
            // 
            dtpDateEffective.CustomFormat = "dd-MMM-yyyy";
            dtpDateEffective.Format = DateTimePickerFormat.Custom;
            dtpDateEffective.Location = new Point(117, 65);
            dtpDateEffective.Name = "dtpDateEffective";
            dtpDateEffective.ShowCheckBox = true;
            dtpDateEffective.Size = new Size(118, 20);
            dtpDateEffective.TabIndex = 2;
            dtpDateEffective.ValueChanged += txtName_TextChanged;
            // 
            // txtName
            // 
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new Point(117, 65);
            txtName.Name = "txtName";
            txtName.Size = new Size(292, 20);
            txtName.TabIndex = 2;
            txtName.TextChanged += txtName_TextChanged;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(16, 68);
            label11.Name = "label11";
            label11.Size = new Size(38, 13);
            label11.TabIndex = 1;
            label11.Text = "&Name:";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(16, 94);
            label10.Name = "label10";
            label10.Size = new Size(44, 13);
            label10.TabIndex = 3;
            label10.Text = "E&xpires:";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(16, 68);
            label9.Name = "label9";
            label9.Size = new Size(76, 13);
            label9.TabIndex = 1;
            label9.Text = "&Effective date:";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(16, 120);
            label8.Name = "label8";
            label8.Size = new Size(87, 13);
            label8.TabIndex = 5;
            label8.Text = "Acti&vation group:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(16, 94);
            label7.Name = "label7";
            label7.Size = new Size(62, 13);
            label7.TabIndex = 3;
            label7.Text = "&Flow group:";
            // 
            // chkAutoFocus
            // 
            chkAutoFocus.AutoSize = true;
            chkAutoFocus.Location = new Point(315, 199);
            chkAutoFocus.Name = "chkAutoFocus";
            chkAutoFocus.Size = new Size(80, 17);
            chkAutoFocus.TabIndex = 16;
            chkAutoFocus.Text = "Auto Focus";
            chkAutoFocus.UseVisualStyleBackColor = true;
            chkAutoFocus.CheckedChanged += txtName_TextChanged;
            chkAutoFocus.TextChanged += txtName_TextChanged;
            // 
            // chkLockOnActive
            // 
            chkLockOnActive.AutoSize = true;
            chkLockOnActive.Location = new Point(200, 199);
            chkLockOnActive.Name = "chkLockOnActive";
            chkLockOnActive.Size = new Size(98, 17);
            chkLockOnActive.TabIndex = 15;
            chkLockOnActive.Text = "Lock on Active";
            chkLockOnActive.UseVisualStyleBackColor = true;
            chkLockOnActive.CheckedChanged += txtName_TextChanged;
            chkLockOnActive.TextChanged += txtName_TextChanged;
            // 
            // chkNoLoop
            // 
            chkNoLoop.AutoSize = true;
            chkNoLoop.Location = new Point(117, 199);
            chkNoLoop.Name = "chkNoLoop";
            chkNoLoop.Size = new Size(67, 17);
            chkNoLoop.TabIndex = 14;
            chkNoLoop.Text = "No Loop";
            chkNoLoop.UseVisualStyleBackColor = true;
            chkNoLoop.CheckedChanged += txtName_TextChanged;
            chkNoLoop.TextChanged += txtName_TextChanged;
            // 
            // udDuration
            // 
            udDuration.Location = new Point(363, 145);
            udDuration.Name = "udDuration";
            udDuration.Size = new Size(46, 20);
            udDuration.TabIndex = 10;
            udDuration.TextAlign = HorizontalAlignment.Center;
            udDuration.ValueChanged += txtName_TextChanged;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(304, 147);
            label6.Name = "label6";
            label6.Size = new Size(50, 13);
            label6.TabIndex = 9;
            label6.Text = "&Duration:";
            // 
            // udSalience
            // 
            udSalience.Location = new Point(249, 145);
            udSalience.Minimum = -100;
            udSalience.Name = "udSalience";
            udSalience.Size = new Size(46, 20);
            udSalience.TabIndex = 8;
            udSalience.TextAlign = HorizontalAlignment.Center;
            udSalience.ValueChanged += txtName_TextChanged;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(188, 147);
            label5.Name = "label5";
            label5.Size = new Size(51, 13);
            label5.TabIndex = 7;
            label5.Text = "&Salience:";
            // 
            // cmbDialect
            // 
            cmbDialect.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDialect.FormattingEnabled = true;
            cmbDialect.Items.AddRange(new object[] { "mvel", "java" });
            cmbDialect.Location = new Point(117, 144);
            cmbDialect.Name = "cmbDialect";
            cmbDialect.Size = new Size(65, 21);
            cmbDialect.TabIndex = 6;
            cmbDialect.SelectedIndexChanged += txtName_TextChanged;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(16, 68);
            label4.Name = "label4";
            label4.Size = new Size(77, 13);
            label4.TabIndex = 1;
            label4.Text = "&Agenda group:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(16, 147);
            label3.Name = "label3";
            label3.Size = new Size(43, 13);
            label3.TabIndex = 5;
            label3.Text = "D&ialect:";
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Enabled = false;
            btnOK.Location = new Point(269, 543);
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
            btnCancel.Location = new Point(355, 543);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbGeneral
            // 
            gbGeneral.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbGeneral.Controls.Add(label2);
            gbGeneral.Controls.Add(btnTimer);
            gbGeneral.Controls.Add(txtTimer);
            gbGeneral.Controls.Add(chkEnabled);
            gbGeneral.Controls.Add(label1);
            gbGeneral.Controls.Add(txtDescription);
            gbGeneral.Controls.Add(lblProperties);
            gbGeneral.Controls.Add(pbProperties);
            gbGeneral.Controls.Add(label6);
            gbGeneral.Controls.Add(label3);
            gbGeneral.Controls.Add(label5);
            gbGeneral.Controls.Add(label11);
            gbGeneral.Controls.Add(txtName);
            gbGeneral.Controls.Add(cmbDialect);
            gbGeneral.Controls.Add(udDuration);
            gbGeneral.Controls.Add(udSalience);
            gbGeneral.Controls.Add(chkNoLoop);
            gbGeneral.Controls.Add(chkLockOnActive);
            gbGeneral.Controls.Add(chkAutoFocus);
            gbGeneral.Location = new Point(8, 8);
            gbGeneral.Name = "gbGeneral";
            gbGeneral.Size = new Size(427, 247);
            gbGeneral.TabIndex = 0;
            gbGeneral.TabStop = false;
            gbGeneral.Text = "General";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(16, 174);
            label2.Name = "label2";
            label2.Size = new Size(36, 13);
            label2.TabIndex = 11;
            label2.Text = "&Timer:";
            // 
            // btnTimer
            // 
            btnTimer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnTimer.BackgroundImageLayout = ImageLayout.Center;
            btnTimer.Location = new Point(387, 171);
            btnTimer.Name = "btnTimer";
            btnTimer.Size = new Size(22, 22);
            btnTimer.TabIndex = 13;
            btnTimer.UseVisualStyleBackColor = true;
            btnTimer.Click += btnTimer_Click;
            // 
            // txtTimer
            // 
            txtTimer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtTimer.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTimer.Location = new Point(117, 171);
            txtTimer.Name = "txtTimer";
            txtTimer.Size = new Size(268, 21);
            txtTimer.TabIndex = 12;
            txtTimer.TextChanged += txtName_TextChanged;
            txtTimer.GotFocus += txtTimer_GotFocus;
            txtTimer.LostFocus += txtTimer_LostFocus;
            // 
            // chkEnabled
            // 
            chkEnabled.AutoSize = true;
            chkEnabled.Location = new Point(117, 222);
            chkEnabled.Name = "chkEnabled";
            chkEnabled.Size = new Size(65, 17);
            chkEnabled.TabIndex = 17;
            chkEnabled.Text = "Enabled";
            chkEnabled.UseVisualStyleBackColor = true;
            chkEnabled.CheckedChanged += txtName_TextChanged;
            chkEnabled.TextChanged += txtName_TextChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(16, 94);
            label1.Name = "label1";
            label1.Size = new Size(63, 13);
            label1.TabIndex = 3;
            label1.Text = "&Description:";
            // 
            // txtDescription
            // 
            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDescription.Location = new Point(117, 91);
            txtDescription.MaxLength = 100;
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.ScrollBars = ScrollBars.Vertical;
            txtDescription.Size = new Size(292, 45);
            txtDescription.TabIndex = 4;
            txtDescription.TextChanged += txtName_TextChanged;
            // 
            // lblProperties
            // 
            lblProperties.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblProperties.Location = new Point(114, 23);
            lblProperties.Name = "lblProperties";
            lblProperties.Size = new Size(295, 32);
            lblProperties.TabIndex = 0;
            lblProperties.Text = "info...";
            // 
            // pbProperties
            // 
            pbProperties.Location = new Point(12, 23);
            pbProperties.Name = "pbProperties";
            pbProperties.Size = new Size(32, 32);
            pbProperties.TabIndex = 9;
            pbProperties.TabStop = false;
            // 
            // gbGroups
            // 
            gbGroups.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbGroups.Controls.Add(cmbActivationGroup);
            gbGroups.Controls.Add(cmbFlowGroup);
            gbGroups.Controls.Add(cmbAgendaGroup);
            gbGroups.Controls.Add(lblGroups);
            gbGroups.Controls.Add(pbGroups);
            gbGroups.Controls.Add(label4);
            gbGroups.Controls.Add(label7);
            gbGroups.Controls.Add(label8);
            gbGroups.Location = new Point(8, 261);
            gbGroups.Name = "gbGroups";
            gbGroups.Size = new Size(427, 148);
            gbGroups.TabIndex = 1;
            gbGroups.TabStop = false;
            gbGroups.Text = "Groups";
            // 
            // cmbActivationGroup
            // 
            cmbActivationGroup.FormattingEnabled = true;
            cmbActivationGroup.Location = new Point(117, 117);
            cmbActivationGroup.Name = "cmbActivationGroup";
            cmbActivationGroup.Size = new Size(292, 21);
            cmbActivationGroup.TabIndex = 6;
            cmbActivationGroup.SelectedIndexChanged += txtName_TextChanged;
            cmbActivationGroup.TextChanged += txtName_TextChanged;
            // 
            // cmbFlowGroup
            // 
            cmbFlowGroup.FormattingEnabled = true;
            cmbFlowGroup.Location = new Point(117, 91);
            cmbFlowGroup.Name = "cmbFlowGroup";
            cmbFlowGroup.Size = new Size(292, 21);
            cmbFlowGroup.TabIndex = 4;
            cmbFlowGroup.SelectedIndexChanged += txtName_TextChanged;
            cmbFlowGroup.TextChanged += txtName_TextChanged;
            // 
            // cmbAgendaGroup
            // 
            cmbAgendaGroup.FormattingEnabled = true;
            cmbAgendaGroup.Location = new Point(117, 65);
            cmbAgendaGroup.Name = "cmbAgendaGroup";
            cmbAgendaGroup.Size = new Size(292, 21);
            cmbAgendaGroup.TabIndex = 2;
            cmbAgendaGroup.SelectedIndexChanged += txtName_TextChanged;
            cmbAgendaGroup.TextChanged += txtName_TextChanged;
            // 
            // lblGroups
            // 
            lblGroups.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblGroups.Location = new Point(114, 23);
            lblGroups.Name = "lblGroups";
            lblGroups.Size = new Size(295, 32);
            lblGroups.TabIndex = 0;
            lblGroups.Text = "info...";
            // 
            // pbGroups
            // 
            pbGroups.Location = new Point(12, 23);
            pbGroups.Name = "pbGroups";
            pbGroups.Size = new Size(32, 32);
            pbGroups.TabIndex = 22;
            pbGroups.TabStop = false;
            // 
            // gbActivation
            // 
            gbActivation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbActivation.Controls.Add(lblActivation);
            gbActivation.Controls.Add(pbActivation);
            gbActivation.Controls.Add(label9);
            gbActivation.Controls.Add(dtpDateEffective);
            gbActivation.Controls.Add(dtpDateExpires);
            gbActivation.Controls.Add(label10);
            gbActivation.Location = new Point(8, 415);
            gbActivation.Name = "gbActivation";
            gbActivation.Size = new Size(427, 123);
            gbActivation.TabIndex = 2;
            gbActivation.TabStop = false;
            gbActivation.Text = "Activation";
            // 
            // lblActivation
            // 
            lblActivation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblActivation.Location = new Point(114, 23);
            lblActivation.Name = "lblActivation";
            lblActivation.Size = new Size(295, 32);
            lblActivation.TabIndex = 0;
            lblActivation.Text = "info...";
            // 
            // pbActivation
            // 
            pbActivation.Location = new Point(12, 23);
            pbActivation.Name = "pbActivation";
            pbActivation.Size = new Size(32, 32);
            pbActivation.TabIndex = 23;
            pbActivation.TabStop = false;
            // 
            // frmRuleProperties
            // 
            AcceptButton = btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(444, 573);
            this.Controls.Add(gbActivation);
            this.Controls.Add(gbGroups);
            this.Controls.Add(gbGeneral);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "frmRuleProperties";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rule Properties";
            FormClosed += frmRuleProperties_FormClosed;
            Load += frmRuleProperties_Load;
            ((ISupportInitialize)udDuration).EndInit();
            ((ISupportInitialize)udSalience).EndInit();
            gbGeneral.ResumeLayout(false);
            gbGeneral.PerformLayout();
            ((ISupportInitialize)pbProperties).EndInit();
            gbGroups.ResumeLayout(false);
            gbGroups.PerformLayout();
            ((ISupportInitialize)pbGroups).EndInit();
            gbActivation.ResumeLayout(false);
            gbActivation.PerformLayout();
            ((ISupportInitialize)pbActivation).EndInit();
            this.ResumeLayout(false);
        }
    }
}
