/*
 * Collects a name, category and description for a rule package and, on Finish, turns them into a
 * package that the manager saves. The constructor lays out the fields and, when cloning, pre-fills
 * them from the source package found in the manager's list. BuildPackage refuses a name already in
 * use, then fills in either a clone of the source fetched through the API or a new package.
 * btnFinish_Click passes the result to UpdateRulePackage and closes the dialog only when that call
 * succeeds.
 */
using System;
using System.Windows.Forms;

using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Intelligence.API;

namespace ObteTo.Gdm.Intelligence
{
    /// <summary>
    /// New rule package (IntelligenceManager.ShowNewRulePackageWizard): name, category and
    /// description. A cloneId other than 0 copies that package's rules, functions, imports and
    /// expanders into the new one. Finish saves it through the manager and leaves it in
    /// SelRulePackage.
    /// </summary>
    internal class frmPackageWiz : Form
    {
        readonly IntelligenceManager _Manager;
        /// <summary>
        /// Zero means a new package. Any other value is the id of the source package, used both to
        /// pre-fill the fields and in BuildPackage.
        /// </summary>
        readonly int _CloneId;
        readonly TextBox txtName = new TextBox { Width = 260 };
        readonly TextBox txtCategory = new TextBox { Width = 260 };
        readonly TextBox txtDescription = new TextBox { Width = 260, Multiline = true, Height = 60 };
        /// <summary>
        /// Finish has no DialogResult, so only btnFinish_Click can close the dialog with OK, and
        /// only after a successful save.
        /// </summary>
        readonly Button btnFinish = new Button { Text = "Finish", Enabled = false };

        public frmPackageWiz(IntelligenceManager manager, int cloneId)
        {
            _Manager = manager;
            _CloneId = cloneId;
            Text = cloneId == 0 ? "New Rule Package" : "Clone Rule Package";
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;

            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            grid.Controls.Add(new Label { Text = "Name", AutoSize = true });
            grid.Controls.Add(txtName);
            grid.Controls.Add(new Label { Text = "Category", AutoSize = true });
            grid.Controls.Add(txtCategory);
            grid.Controls.Add(new Label { Text = "Description", AutoSize = true });
            grid.Controls.Add(txtDescription);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { cancel, btnFinish });
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = btnFinish;
            CancelButton = cancel;

            // This handler is subscribed before the clone pre-fill below, so setting the copied
            // name already enables Finish. A name of only spaces keeps Finish disabled.
            txtName.TextChanged += (s, e) => btnFinish.Enabled = txtName.Text.Trim().Length > 0;
            btnFinish.Click += btnFinish_Click;

            if (cloneId != 0) {
                // If no package has this id, the fields stay empty and Finish stays disabled until
                // a name is typed.
                var source = manager.RulePackages.Find(cloneId);
                if (source != null) {
                    txtName.Text = "Copy of " + source.Name;
                    txtCategory.Text = source.Category;
                    txtDescription.Text = source.Description;
                }
            }
        }

        /// <summary>
        /// Builds the package to save: a copy of the cloned package with its ids reset, or a new
        /// empty one. Null (after a message) when the name is used by another package.
        /// </summary>
        internal RulePackage BuildPackage()
        {
            var name = txtName.Text.Trim();
            // The check uses the trimmed name, so " Pricing " is checked as "Pricing". A refusal
            // leaves the dialog open with the entered values.
            if (_Manager.RulePackages.Find(name) != null) {
                TaskDialog.Show(Text, "A rule package named '" + name + "' already exists.", TaskDialogIcon.Information, TaskDialogButton.OK, null);
                return null;
            }

            RulePackage package = null;
            // The source is fetched again through the API rather than taken from the list used for
            // pre-filling.
            if (_CloneId != 0) {
                package = _Manager.IntelligenceAPI.GetRulePackage(_CloneId)?.Clone();
                package?.ResetIds();
            }
            // A failed fetch leaves package null, so the result falls back to an empty package
            // under the typed name. In both paths the id is set to 0 and the state to Development.
            if (package == null)
                package = new RulePackage();
            package.Id = 0;
            package.Name = name;
            package.Category = txtCategory.Text.Trim();
            package.Description = txtDescription.Text.Trim();
            package.VersionState = DeployState.Development;
            return package;
        }

        void btnFinish_Click(object sender, EventArgs e)
        {
            var package = BuildPackage();
            // UpdateRulePackage takes the package by ref and may replace it, so SelRulePackage
            // gets whatever object the call leaves behind. A false result keeps the dialog open.
            if (package == null || !_Manager.UpdateRulePackage(ref package))
                return;
            _Manager.SelRulePackage = package;
            DialogResult = DialogResult.OK;
        }
    }
}
