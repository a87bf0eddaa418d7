/*
 * Shows a rule's settings as labelled rows and, on OK, turns them into an edited copy that the
 * manager receives as SelRule. The constructor fills the controls from the given rule, or from a
 * default enabled rule, and disables every grid control when read-only. Apply checks the trimmed
 * name against the other rules in the list, then copies the control values onto a clone of the
 * rule or onto a new one. The passed rule is only read and cloned, and btnOK_Click closes the
 * dialog only when Apply returns a rule.
 */
using System;
using System.Windows.Forms;

using Ixbetia.WinACL;
using ObteTo.Gdm.Intelligence.API;

namespace ObteTo.Gdm.Intelligence
{
    /// <summary>
    /// Edits the properties of one rule (IntelligenceManager.ShowEditRuleProperties): name,
    /// description, salience, dialect, groups, effective/expiry dates and flags. A null rule means a
    /// new one. The edit is made on a copy; OK checks the name (given, not used by another rule of
    /// the package) and stores the copy in the manager's SelRule. Read-only shows the values only.
    /// </summary>
    internal class frmRuleProperties : Form
    {
        readonly IntelligenceManager _Manager;
        /// <summary>
        /// A null list becomes an empty one, so Apply finds no duplicates and accepts any non-empty
        /// name.
        /// </summary>
        readonly Rules _Rules;
        /// <summary>
        /// Besides being the source of the copy, this exact object is skipped by reference in the
        /// duplicate-name check.
        /// </summary>
        readonly Rule _Rule;
        readonly bool _ReadOnly;

        readonly TextBox txtName = new TextBox();
        readonly TextBox txtDescription = new TextBox();
        /// <summary>
        /// The range spans every int, so any stored salience can be assigned without the control
        /// throwing, and the cast back in Apply cannot overflow.
        /// </summary>
        readonly NumericUpDown numSalience = new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue };
        readonly TextBox txtDialect = new TextBox();
        readonly TextBox txtRuleFlowGroup = new TextBox();
        readonly TextBox txtAgendaGroup = new TextBox();
        readonly TextBox txtActivationGroup = new TextBox();
        /// <summary>
        /// An unchecked box stands for "no date", which Apply writes back as DateTime.MinValue.
        /// </summary>
        readonly DateTimePicker dtEffective = new DateTimePicker { ShowCheckBox = true };
        readonly DateTimePicker dtExpires = new DateTimePicker { ShowCheckBox = true };
        readonly CheckBox chkNoLoop = new CheckBox { Text = "No loop", AutoSize = true };
        readonly CheckBox chkLockOnActive = new CheckBox { Text = "Lock on active", AutoSize = true };
        readonly CheckBox chkAutoFocus = new CheckBox { Text = "Auto focus", AutoSize = true };
        readonly CheckBox chkEnabled = new CheckBox { Text = "Enabled", AutoSize = true };
        /// <summary>
        /// OK has no DialogResult, so the dialog closes with OK only after Apply accepts the name.
        /// </summary>
        readonly Button btnOK = new Button { Text = "OK" };

        public frmRuleProperties(IntelligenceManager manager, Rules rules, Rule selRule, bool readOnly)
        {
            _Manager = manager;
            _Rules = rules ?? new Rules();
            _Rule = selRule;
            _ReadOnly = readOnly;
            Text = "Rule Properties";
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;

            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            AddRow(grid, "Name", txtName);
            AddRow(grid, "Description", txtDescription);
            AddRow(grid, "Salience", numSalience);
            AddRow(grid, "Dialect", txtDialect);
            AddRow(grid, "Rule flow group", txtRuleFlowGroup);
            AddRow(grid, "Agenda group", txtAgendaGroup);
            AddRow(grid, "Activation group", txtActivationGroup);
            AddRow(grid, "Date effective", dtEffective);
            AddRow(grid, "Date expires", dtExpires);
            var flags = new FlowLayoutPanel { AutoSize = true };
            flags.Controls.AddRange(new Control[] { chkEnabled, chkNoLoop, chkLockOnActive, chkAutoFocus });
            grid.Controls.Add(flags);
            grid.SetColumnSpan(flags, 2);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = readOnly ? "Close" : "Cancel", DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { cancel, btnOK });
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = cancel;
            // Read-only disables OK, but Cancel, renamed Close, stays usable because it sits in
            // the button panel, not the grid.
            btnOK.Enabled = !readOnly;
            btnOK.Click += btnOK_Click;

            // A new rule starts enabled. Every other field takes the default of Rule's
            // constructor.
            var rule = selRule ?? new Rule { IsEnabled = true };
            txtName.Text = rule.Name;
            txtDescription.Text = rule.Description;
            numSalience.Value = rule.Salience;
            txtDialect.Text = rule.Dialect;
            txtRuleFlowGroup.Text = rule.RuleFlowGroup;
            txtAgendaGroup.Text = rule.AgendaGroup;
            txtActivationGroup.Text = rule.ActivationGroup;
            SetDate(dtEffective, rule.DateEffective);
            SetDate(dtExpires, rule.DateExpires);
            chkNoLoop.Checked = rule.NoLoop;
            chkLockOnActive.Checked = rule.LockOnActive;
            chkAutoFocus.Checked = rule.AutoFocus;
            chkEnabled.Checked = rule.IsEnabled;
            // Only the grid's direct children are disabled. The flags panel is one of them, and
            // disabling it disables its check boxes as well.
            foreach (Control c in grid.Controls)
                c.Enabled = !readOnly;
        }

        static void AddRow(TableLayoutPanel grid, string label, Control control)
        {
            grid.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            control.Width = 240;
            grid.Controls.Add(control);
        }

        static void SetDate(DateTimePicker picker, DateTime value)
        {
            // A rule without a date holds DateTime.MinValue, which the picker can't show.
            picker.Checked = value > picker.MinDate && value < picker.MaxDate;
            // The value is assigned only when checked, because assigning an out-of-range date
            // throws. A date equal to MinDate or MaxDate also counts as no date.
            if (picker.Checked)
                picker.Value = value;
        }

        /// <summary>Validates the name and builds the edited copy; null when the name is refused.</summary>
        internal Rule Apply()
        {
            var name = txtName.Text.Trim();
            // A name of only spaces trims to empty and is refused too.
            if (name.Length == 0) {
                TaskDialog.Show("Rule Properties", "A rule needs a name.", TaskDialogIcon.Information, TaskDialogButton.OK, null);
                return null;
            }
            // Matching ignores case, so renaming "Alpha" to "ALPHA" passes, but a new "Alpha" is
            // refused when "alpha" exists. The edited rule is skipped only if the list holds that
            // same object.
            foreach (Rule other in _Rules)
                if (!ReferenceEquals(other, _Rule) && string.Compare(other.Name, name, StringComparison.OrdinalIgnoreCase) == 0) {
                    TaskDialog.Show("Rule Properties", "A rule named '" + name + "' already exists in this package.", TaskDialogIcon.Information, TaskDialogButton.OK, null);
                    return null;
                }

            // Cloning keeps any fields this form does not show. The name is stored trimmed, while
            // the description and group texts are stored as typed.
            var rule = _Rule == null ? new Rule() : _Rule.Clone();
            rule.Name = name;
            rule.Description = txtDescription.Text;
            rule.Salience = (int)numSalience.Value;
            rule.Dialect = txtDialect.Text;
            rule.RuleFlowGroup = txtRuleFlowGroup.Text;
            rule.AgendaGroup = txtAgendaGroup.Text;
            rule.ActivationGroup = txtActivationGroup.Text;
            // This mirrors SetDate: an unchecked picker maps back to DateTime.MinValue, so a rule
            // without a date keeps that value after the edit.
            rule.DateEffective = dtEffective.Checked ? dtEffective.Value : DateTime.MinValue;
            rule.DateExpires = dtExpires.Checked ? dtExpires.Value : DateTime.MinValue;
            rule.NoLoop = chkNoLoop.Checked;
            rule.LockOnActive = chkLockOnActive.Checked;
            rule.AutoFocus = chkAutoFocus.Checked;
            rule.IsEnabled = chkEnabled.Checked;
            return rule;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // With OK disabled this guard should not be reached, but it keeps a read-only form
            // from writing SelRule.
            if (_ReadOnly)
                return;
            var rule = Apply();
            if (rule == null)
                return;
            _Manager.SelRule = rule;
            DialogResult = DialogResult.OK;
        }
    }
}
