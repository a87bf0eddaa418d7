/*
 * Lists the rules of one package in a two-column list and lets the user pick exactly one, which
 * goes to the manager as SelRule. OK stays disabled until a single row is selected, and a
 * double-click on a row acts as OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.Intelligence.API;

namespace ObteTo.Gdm.Intelligence
{
    /// <summary>
    /// Picks one rule of a rule package (IntelligenceManager.ShowSelectRule): lists the package's
    /// rules by name and description; OK stores the chosen rule in the manager's SelRule.
    /// </summary>
    internal class frmSelectRule : Form
    {
        readonly IntelligenceManager _Manager;
        readonly RulePackage _Package;
        readonly ListView lvRules = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        /// <summary>
        /// Because OK carries DialogResult.OK, the form closes after the Click handler has run, so
        /// SelRule is set before ShowDialog returns.
        /// </summary>
        readonly Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };

        public frmSelectRule(IntelligenceManager manager, RulePackage package)
        {
            _Manager = manager;
            _Package = package;
            Text = package == null ? "Select Rule" : "Select Rule - " + package.Name;
            StartPosition = FormStartPosition.CenterParent;
            Width = 480;
            Height = 360;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { cancel, btnOK });
            lvRules.Columns.Add("Name", 180);
            lvRules.Columns.Add("Description", 260);
            Controls.Add(lvRules);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = cancel;

            // A null package, or one with no rule list, gives an empty list in which OK can never
            // be enabled.
            if (package != null && package.Rules != null)
                foreach (Rule rule in package.Rules)
                    lvRules.Items.Add(new ListViewItem(new[] { rule.Name, rule.Description }) { Tag = rule });

            lvRules.SelectedIndexChanged += (s, e) => btnOK.Enabled = lvRules.SelectedItems.Count == 1;
            lvRules.DoubleClick += (s, e) => { if (btnOK.Enabled) btnOK.PerformClick(); };
            btnOK.Click += btnOK_Click;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected. With none, FirstOrDefault
            // yields null.
            _Manager.SelRule = lvRules.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag as Rule).FirstOrDefault();
        }
    }
}
