using System;
using System.Linq;
using System.Windows.Forms;

using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Intelligence.API;

namespace ObteTo.Gdm.Intelligence
{
    /// <summary>
    /// Rule package designer, the MDI window the plug-in opens per package (GdmPlugin.OpenDesigner,
    /// keyed by package id). Four views, chosen by the Details/Rules/Functions/Imports commands
    /// (103102-103105): the package's name, category, description and documentation, and lists of
    /// its rules, functions (name, return type) and imports (path). A rule is edited through the manager's rule properties
    /// dialog; Save (CmdIds.Save) stores the package through the manager, moving the plug-in's
    /// designer key when the save gives the package a new id. Read-only when the policy denies
    /// update.
    /// </summary>
    internal class frmDesigner : IdeFormExt
    {
        internal const int CmdDetails = 103102, CmdRules = 103103, CmdFunctions = 103104, CmdImports = 103105;

        readonly GdmPlugin _Plugin;
        readonly IntelligenceManager _Manager;
        RulePackage _Package;
        readonly bool _ReadOnly;
        bool _Changed;

        readonly TabControl tabViews = new TabControl { Dock = DockStyle.Fill };
        readonly TextBox txtName = new TextBox { ReadOnly = true, Width = 300 };
        readonly TextBox txtCategory = new TextBox { Width = 300 };
        readonly TextBox txtDescription = new TextBox { Width = 300 };
        readonly TextBox txtDocumentation = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Width = 500, Height = 200 };
        readonly ListView lvRules = NewList("Name", "Salience", "Enabled", "Description");
        readonly ListView lvFunctions = NewList("Name", "Return type");
        readonly ListView lvImports = NewList("Path");

        internal RulePackage Package { get { return _Package; } }

        public frmDesigner(GdmPlugin plugin, RulePackage package)
        {
            _Plugin = plugin;
            _Manager = plugin.Manager;
            _Package = package;
            // New packages (Id 0 or less) are never read-only.
            _ReadOnly = package.Id > 0 && !_Manager.PolicyControl.CanUpdate(package.Uri);

            var details = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            details.Controls.AddRange(new Control[] { new Label { Text = "Name", AutoSize = true }, txtName, new Label { Text = "Category", AutoSize = true }, txtCategory,
                new Label { Text = "Description", AutoSize = true }, txtDescription, new Label { Text = "Documentation", AutoSize = true }, txtDocumentation });
            AddPage("Details", details);
            AddPage("Rules", lvRules);
            AddPage("Functions", lvFunctions);
            AddPage("Imports", lvImports);
            Controls.Add(tabViews);

            txtCategory.ReadOnly = txtDescription.ReadOnly = txtDocumentation.ReadOnly = _ReadOnly;
            txtCategory.TextChanged += (s, e) => _Changed = true;
            txtDescription.TextChanged += (s, e) => _Changed = true;
            txtDocumentation.TextChanged += (s, e) => _Changed = true;
            lvRules.DoubleClick += (s, e) => EditSelectedRule();

            Load += frmDesigner_Load;
            FormClosing += frmDesigner_FormClosing;
            IdeCmdExecute += frmDesigner_IdeCmdExecute;
            IdeCmdUpdate += frmDesigner_IdeCmdUpdate;
        }

        static ListView NewList(params string[] columns)
        {
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            foreach (var c in columns)
                list.Columns.Add(c, c == "Description" || c == "Path" ? 300 : 140);
            return list;
        }

        void AddPage(string text, Control control)
        {
            var page = new TabPage(text);
            page.Controls.Add(control);
            tabViews.TabPages.Add(page);
        }

        public override bool Changed { get { return _Changed && !_ReadOnly; } }

        /// <summary>Fills the views from the package; clears the changed flag.</summary>
        internal void LoadPackage()
        {
            Text = _Package.Name;
            txtName.Text = _Package.Name;
            txtCategory.Text = _Package.Category;
            txtDescription.Text = _Package.Description;
            txtDocumentation.Text = _Package.Documentation;
            lvRules.Items.Clear();
            if (_Package.Rules != null)
                foreach (Rule rule in _Package.Rules)
                    lvRules.Items.Add(new ListViewItem(new[] { rule.Name, rule.Salience.ToString(), rule.IsEnabled ? "Yes" : "No", rule.Description }) { Tag = rule });
            lvFunctions.Items.Clear();
            if (_Package.RuleFunctions != null)
                foreach (RuleFunction function in _Package.RuleFunctions)
                    lvFunctions.Items.Add(new ListViewItem(new[] { function.Name, function.ReturnType }) { Tag = function });
            lvImports.Items.Clear();
            if (_Package.RuleImports != null)
                foreach (RuleImport import in _Package.RuleImports)
                    lvImports.Items.Add(new ListViewItem(import.Path) { Tag = import });
            _Changed = false;
        }

        /// <summary>Shows the view a Details/Rules/Functions/Imports command asks for.</summary>
        internal void ShowView(int cmdId)
        {
            tabViews.SelectedIndex = cmdId - CmdDetails;
        }

        /// <summary>
        /// Opens the selected rule in the properties dialog (read-only when the designer is); an OK
        /// puts the edited copy in the rule's place.
        /// </summary>
        internal void EditSelectedRule()
        {
            var item = lvRules.SelectedItems.Cast<ListViewItem>().FirstOrDefault();
            if (item == null)
                return;
            var rule = (Rule)item.Tag;
            if (_Manager.ShowEditRuleProperties(_Package.Rules, rule, _ReadOnly, this) != DialogResult.OK || _Manager.SelRule == null)
                return;
            _Package.Rules[_Package.Rules.IndexOf(rule)] = _Manager.SelRule;
            _Changed = true;
            var changed = _Changed;
            LoadPackage();
            _Changed = changed;
        }

        /// <summary>
        /// Saves the package: permission first (create for a new package, update else), then the
        /// manager's update, which refreshes the package from the server; the designer key moves
        /// to the saved id.
        /// </summary>
        internal bool SavePackage()
        {
            if (_ReadOnly)
                return false;
            if (_Package.Id < 1 ? !ObteTo.Gdm.Intelligence.API.GiqGlobals.CanCreateRulePackages(_Manager.PolicyControl) : !_Manager.PolicyControl.CanUpdate(_Package.Uri)) {
                ErrorDialog.Show(_Package.Id < 1 ? GenericError.CreateDenied : GenericError.UpdateDenied, _Package.Uri);
                return false;
            }
            _Package.Category = txtCategory.Text;
            _Package.Description = txtDescription.Text;
            _Package.Documentation = txtDocumentation.Text;

            var package = _Package;
            int oldId = package.Id;
            if (!_Manager.UpdateRulePackage(ref package))
                return false;
            _Package = package;
            _Plugin.SwapDesigner(oldId, package.Id);
            LoadPackage();
            return true;
        }

        void frmDesigner_Load(object sender, EventArgs e)
        {
            AddActions(new[] { CmdIds.Save, CmdDetails, CmdRules, CmdFunctions, CmdImports });
            LoadPackage();
        }

        void frmDesigner_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            if (!IsActiveTab())
                return;
            switch (e.CmdId) {
                case CmdIds.Save:
                    SavePackage();
                    e.Handled = true;
                    break;
                case CmdDetails:
                case CmdRules:
                case CmdFunctions:
                case CmdImports:
                    ShowView(e.CmdId);
                    e.Handled = true;
                    break;
            }
        }

        void frmDesigner_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            switch (e.CmdId) {
                case CmdIds.Save:
                    e.Enabled = Changed;
                    e.Handled = true;
                    break;
                case CmdDetails:
                case CmdRules:
                case CmdFunctions:
                case CmdImports:
                    e.Enabled = true;
                    e.Checked = tabViews.SelectedIndex == e.CmdId - CmdDetails;
                    e.Handled = true;
                    break;
            }
        }

        void frmDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            // As the workflow designer: the prompt appears only for user or Task Manager closes.
            if (Changed && (e.CloseReason == CloseReason.TaskManagerClosing || e.CloseReason == CloseReason.UserClosing)) {
                switch (TaskDialog.Show("Save the changes to '" + _Package.Name + "'?", TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No | TaskDialogButton.Cancel, null)) {
                    case TaskDialogButton.Yes:
                        if (!SavePackage()) {
                            e.Cancel = true;
                            return;
                        }
                        break;
                    case TaskDialogButton.Cancel:
                        e.Cancel = true;
                        return;
                }
            }
            _Plugin.CloseDesigner(_Package.Id);
        }
    }
}
