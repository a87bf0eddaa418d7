/*
 * Fills the kind list on load. On OK it checks the trimmed name for validity, then for a clash
 * with the given variables, before building the new variable. Each failed check shows a warning,
 * returns focus to the name box and keeps the dialog open, and nothing is added to the given
 * variables here.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow
{
    /// <summary>
    /// Dialog that defines a new input or output variable of a step: its name, value kind,
    /// description and whether it is optional. The name must be a valid workflow name and not yet
    /// used in the given variables. On OK the new variable is left in the manager's SelVariable;
    /// the caller adds it.
    /// </summary>
    internal class frmVariable : Form
    {
        private readonly WorkflowManager _Manager;
        private readonly Variables _Variables;

        private Label lblName;
        private TextBox txtName;
        private Label lblKind;
        private ComboBox cmbKind;
        private Label lblDescription;
        private TextBox txtDescription;
        private CheckBox chkOptional;
        private Button btnOK;
        private Button btnCancel;

        public frmVariable(WorkflowManager manager, Variables variables)
        {
            InitializeComponent();
            _Manager = manager;
            // A null list becomes an empty one, so the duplicate check passes for every valid
            // name.
            _Variables = variables ?? new Variables();
        }

        private void frmVariable_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
            // Custom has no type text of its own, so it is not offered.
            cmbKind.Items.AddRange(Enum.GetValues(typeof(ValueKind)).Cast<ValueKind>().Where(kind => kind != ValueKind.Custom).Cast<object>().ToArray());
            // String is preselected, so the kind list always has a value when OK casts
            // SelectedItem.
            cmbKind.SelectedItem = ValueKind.String;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var name = txtName.Text.Trim();

            if (!GwfGlobals.IsValidName("Variable", name, out var reason))
            {
                TaskDialog.Show(reason, TaskDialogIcon.Warning, TaskDialogButton.OK);
                txtName.Focus();
                return;
            }

            // The lookup uses the trimmed name, so '  Count ' is checked, and later stored, as
            // 'Count'.
            if (_Variables.Find(name) != null)
            {
                TaskDialog.Show("A variable named '" + name + "' already exists.", TaskDialogIcon.Warning, TaskDialogButton.OK);
                txtName.Focus();
                return;
            }

            // Only the four fields the form edits are set; every other member keeps the value a
            // new Variable starts with.
            _Manager.SelVariable = new Variable
            {
                Name = name,
                Kind = (ValueKind)cmbKind.SelectedItem,
                Description = txtDescription.Text.Trim(),
                IsOptional = chkOptional.Checked
            };

            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            lblName = new Label { Text = "&Name:", Location = new Point(12, 15), AutoSize = true };
            txtName = new TextBox { Name = "txtName", Location = new Point(90, 12), Size = new Size(250, 20), TabIndex = 1 };
            lblKind = new Label { Text = "&Type:", Location = new Point(12, 43), AutoSize = true };
            cmbKind = new ComboBox { Name = "cmbKind", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 40), Size = new Size(150, 21), TabIndex = 3 };
            lblDescription = new Label { Text = "&Description:", Location = new Point(12, 71), AutoSize = true };
            txtDescription = new TextBox { Name = "txtDescription", Location = new Point(90, 68), Size = new Size(250, 20), TabIndex = 5 };
            chkOptional = new CheckBox { Name = "chkOptional", Text = "&Optional", Location = new Point(90, 96), AutoSize = true, TabIndex = 6 };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(184, 126), Size = new Size(75, 23), TabIndex = 7 };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(265, 126), Size = new Size(75, 23), TabIndex = 8 };
            btnOK.Click += btnOK_Click;
            SuspendLayout();
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(352, 161);
            Controls.AddRange(new Control[] { lblName, txtName, lblKind, cmbKind, lblDescription, txtDescription, chkOptional, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmVariable";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Variable";
            Load += frmVariable_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
