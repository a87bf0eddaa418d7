/*
 * A picker dialog for rule packages, or for the rules, functions or imports inside them, chosen by
 * the content type given at construction. Load fills a tree for that type. In single mode,
 * selecting a node of the right type enables OK. In multi mode, checkboxes propagate and enable
 * OK. The OK handler collects the choice and first offers it to the manager's callback, which can
 * keep the dialog open or close it itself. Otherwise the choice is written into the manager's Sel*
 * properties and the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Ixbetia.WinACL;
using ObteTo.Gdm;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Intelligence.API;

namespace ObteTo.Gdm.Intelligence
{
    internal partial class frmSelectPkr : Form
    {
        /// <summary>
        /// Receives the chosen items and provides the package data plus the optional description
        /// text.
        /// </summary>
        private readonly IntelligenceManager _Manager;
        /// <summary>
        /// Taken from the manager once at construction; it may be null, so every use in the OK
        /// handler checks it first.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        private readonly PackageContentType _ContentType;
        /// <summary>
        /// Flags; only MultiSelect is read here, and it switches the dialog between single
        /// selection and checkboxes.
        /// </summary>
        private readonly SelectOption _Options;

        /// <summary>
        /// Re-entrancy guard: changing Checked on other nodes raises AfterCheck again, and this
        /// flag makes those nested events return at once.
        /// </summary>
        private bool _Checking;

        public frmSelectPkr(IntelligenceManager manager, PackageContentType contentType, SelectOption options)
        {
            // Designer controls must exist before the fields are set, since Load relies on both.
            InitializeComponent();
            _Manager = manager;
            _Callback = manager.AcquireCallback();
            _ContentType = contentType;
            _Options = options;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Multi mode reads checked nodes; single mode reads the selected node. Each branch
            // then runs the same callback protocol before writing to the manager.
            if (_Options.HasFlag(SelectOption.MultiSelect))
            {
                switch (_ContentType)
                {
                    case PackageContentType.Rules:
                        // Only checked nodes whose Tag is a Rule are kept, so package and root
                        // nodes are dropped. The first item becomes the single selection and the
                        // whole set the multiple one.
                        var rules = new Rules(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Where(tn => tn.Checked && tn.Tag is Rule).Select(tn => (Rule)tn.Tag));
                        if (_Callback != null)
                        {
                            // The event carries the Select action, the first item and the full
                            // set, so a handler can use either.
                            var eventargs = new DialogActionEventArgs(DialogAction.Select, rules[0], rules);

                            _Callback.Invoke(this, eventargs);

                            // A cancelling callback leaves the dialog open and the manager's
                            // selection untouched, so the user can choose again.
                            if (eventargs.Cancel)
                                return;

                            // A handling callback has taken the selection itself: the dialog
                            // closes with DialogResult None and nothing is stored on the manager.
                            if (eventargs.Handled)
                            {
                                DialogResult = System.Windows.Forms.DialogResult.None;
                                Close();
                                return;
                            }
                        }

                        // Reached when there is no callback or it neither cancelled nor handled;
                        // both the single and list properties are set so callers can read either.
                        _Manager.SelRule = rules[0];
                        _Manager.SelRules = rules;
                        break;

                    case PackageContentType.Functions:
                        var functions = new RuleFunctions(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Where(tn => tn.Checked && tn.Tag is RuleFunction).Select(tn => (RuleFunction)tn.Tag));
                        if (_Callback != null)
                        {
                            var eventargs = new DialogActionEventArgs(DialogAction.Select, functions[0], functions);

                            _Callback.Invoke(this, eventargs);

                            if (eventargs.Cancel)
                                return;

                            if (eventargs.Handled)
                            {
                                DialogResult = System.Windows.Forms.DialogResult.None;
                                Close();
                                return;
                            }
                        }

                        _Manager.SelFunction = functions[0];
                        _Manager.SelFunctions = functions;
                        break;

                    case PackageContentType.Imports:
                        var imports = new RuleImports(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Where(tn => tn.Checked && tn.Tag is RuleImport).Select(tn => (RuleImport)tn.Tag));
                        if (_Callback != null)
                        {
                            var eventargs = new DialogActionEventArgs(DialogAction.Select, imports[0], imports);

                            _Callback.Invoke(this, eventargs);

                            if (eventargs.Cancel)
                                return;

                            if (eventargs.Handled)
                            {
                                DialogResult = System.Windows.Forms.DialogResult.None;
                                Close();
                                return;
                            }
                        }

                        _Manager.SelImport = imports[0];
                        _Manager.SelImports = imports;
                        break;
                }
            }
            else
            {
                switch (_ContentType)
                {
                    case PackageContentType.Rules:
                        // AfterSelect enables OK only when the selected node's Tag has the
                        // matching type, so this as-cast yields the chosen item when OK is reached
                        // through the button.
                        var rule = tvSelect.SelectedNode.Tag as Rule;
                        if (_Callback != null)
                        {
                            var eventargs = new DialogActionEventArgs(DialogAction.Select, rule);

                            _Callback.Invoke(this, eventargs);

                            if (eventargs.Cancel)
                                return;

                            if (eventargs.Handled)
                            {
                                DialogResult = System.Windows.Forms.DialogResult.None;
                                Close();
                                return;
                            }
                        }

                        _Manager.SelRule = rule;
                        break;

                    case PackageContentType.Functions:
                        var func = tvSelect.SelectedNode.Tag as RuleFunction;
                        if (_Callback != null)
                        {
                            var eventargs = new DialogActionEventArgs(DialogAction.Select, func);

                            _Callback.Invoke(this, eventargs);

                            if (eventargs.Cancel)
                                return;

                            if (eventargs.Handled)
                            {
                                DialogResult = System.Windows.Forms.DialogResult.None;
                                Close();
                                return;
                            }
                        }

                        _Manager.SelFunction = func;
                        break;

                    case PackageContentType.Imports:
                        var import = tvSelect.SelectedNode.Tag as RuleImport;
                        if (_Callback != null)
                        {
                            var eventargs = new DialogActionEventArgs(DialogAction.Select, import);

                            _Callback.Invoke(this, eventargs);

                            if (eventargs.Cancel)
                                return;

                            if (eventargs.Handled)
                            {
                                DialogResult = System.Windows.Forms.DialogResult.None;
                                Close();
                                return;
                            }
                        }

                        _Manager.SelImport = import;
                        break;

                    // Any other content type means whole packages, whose nodes are tagged by
                    // LoadPackages.
                    default:
                        var pkgInfo = tvSelect.SelectedNode.Tag as RulePackageInfo;
                        if (_Callback != null)
                        {
                            var eventargs = new DialogActionEventArgs(DialogAction.Select, pkgInfo);

                            _Callback.Invoke(this, eventargs);

                            if (eventargs.Cancel)
                                return;

                            if (eventargs.Handled)
                            {
                                DialogResult = System.Windows.Forms.DialogResult.None;
                                Close();
                                return;
                            }
                        }

                        _Manager.SelRulePackage = pkgInfo;
                        break;
                }
            }

            // Only reached when no callback stopped the flow; the Sel* property for the current
            // type has already been set.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Single mode only; multi mode sets OK from the check state instead.
        /// </summary>
        private void tvSelect_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_Options.HasFlag(SelectOption.MultiSelect))
                return;

            // Only leaf nodes carry an item of the wanted type. Package nodes carry pkg.Rules (or
            // the package in package mode) and the root carries the package list. For example, in
            // Functions mode selecting a package node disables OK, and selecting a function under
            // it enables OK.
            btnOK.Enabled = _ContentType switch
            {
                PackageContentType.Rules => e.Node.Tag is Rule,
                PackageContentType.Functions => e.Node.Tag is RuleFunction,
                PackageContentType.Imports => e.Node.Tag is RuleImport,
                _ => e.Node.Tag is RulePackageInfo,
            };
        }

        /// <summary>
        /// Multi mode only: keeps parents and children consistent after the user ticks a box.
        /// </summary>
        private void tvSelect_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!_Options.HasFlag(SelectOption.MultiSelect))
                return;

            if (_Checking)
                return;

            _Checking = true;

            tvSelect.BeginUpdate();
            // Checking or unchecking a node applies the same state to all of its descendants.
            e.Node.SetNodesCheckedState(e.Node.Checked, DirectionMethod.Down);
            // Ancestors are then checked when GetCheckedNodesCount(true) on this node is above
            // zero, and unchecked otherwise. This lets a checked root signal that something below
            // it is ticked.
            e.Node.SetNodesCheckedState(e.Node.GetCheckedNodesCount(true) > 0, DirectionMethod.Up);
            // BeginUpdate/EndUpdate suppress repainting while many nodes change at once.
            tvSelect.EndUpdate();

            _Checking = false;

            // The root's state sums up the tree: OK is enabled once any item below it is checked.
            btnOK.Enabled = tvSelect.Nodes[0].Checked;
        }

        private void tvSelect_DoubleClick(object sender, EventArgs e)
        {
            if (_Options.HasFlag(SelectOption.MultiSelect))
                return;

            // Acts only when the double-click hit a node, as IsTreeNodeClicked reports.
            // PerformClick does nothing while OK is disabled, so double-clicking a package node in
            // item mode has no effect.
            if (tvSelect.IsTreeNodeClicked())
                btnOK.PerformClick();
        }

        /// <summary>
        /// Builds root, then packages that have imports, then one child per import labelled by its
        /// path. Every import child gets the same key, built from id 0.
        /// </summary>
        private void LoadImports()
        {
            var root = tvSelect.Nodes.Add("1264", "Rule Packages", "1264", "1264");

            var allpkgs = _Manager.IntelligenceAPI.GetAllRulePackages();

            foreach (var pkg in allpkgs.Where(p => p.HasRuleImports))
            {
                var node = root.Nodes.Add(KeyInfo.GetKey("1265", pkg.Id), pkg.Name, "1265", "1265");

                // Package nodes are tagged with the package's Rules collection, as in the other
                // item loaders. The type checks in AfterSelect and the OK handler therefore never
                // treat them as items.
                node.Tag = pkg.Rules;

                foreach (var import in pkg.RuleImports)
                {
                    var child = node.Nodes.Add(KeyInfo.GetKey("1553", 0), import.Path, "1553", "1553");
                    child.Tag = import;
                }
            }

            // The root holds every package returned by the API, including ones skipped because
            // they have no imports.
            root.Tag = allpkgs;
            root.Expand();
        }

        /// <summary>
        /// Same shape as LoadImports, but lists packages with functions and one child per function
        /// keyed by its id.
        /// </summary>
        private void LoadFunctions()
        {
            var root = tvSelect.Nodes.Add("1264", "Rule Packages", "1264", "1264");

            var allpkgs = _Manager.IntelligenceAPI.GetAllRulePackages();

            foreach (var pkg in allpkgs.Where(p => p.HasRuleFunctions))
            {
                var node = root.Nodes.Add(KeyInfo.GetKey("1265", pkg.Id), pkg.Name, "1265", "1265");

                node.Tag = pkg.Rules;

                foreach (var func in pkg.RuleFunctions)
                {
                    var child = node.Nodes.Add(KeyInfo.GetKey("1216", func.Id), func.Name, "1216", "1216");
                    child.Tag = func;
                }
            }

            root.Tag = allpkgs;
            root.Expand();
        }

        /// <summary>
        /// Same shape again, for packages that have rules and one child per rule.
        /// </summary>
        private void LoadRules()
        {
            var root = tvSelect.Nodes.Add("1264", "Rule Packages", "1264", "1264");

            var allpkgs = _Manager.IntelligenceAPI.GetAllRulePackages();

            foreach (var pkg in allpkgs.Where(p => p.HasRules))
            {
                var node = root.Nodes.Add(KeyInfo.GetKey("1265", pkg.Id), pkg.Name, "1265", "1265");

                node.Tag = pkg.Rules;

                foreach (var rule in pkg.Rules)
                {
                    var child = node.Nodes.Add(KeyInfo.GetKey("1262", rule.Id), rule.Name, "1262", "1262");
                    child.Tag = rule;
                }
            }

            root.Tag = allpkgs;
            root.Expand();
        }

        /// <summary>
        /// Two levels only: root and packages. It reads the manager's RulePackages instead of
        /// calling the API, and tags each node with its package.
        /// </summary>
        private void LoadPackages()
        {
            var root = tvSelect.Nodes.Add("1264", "Rule Packages", "1264", "1264");

            foreach (var pkg in _Manager.RulePackages)
            {
                var node = root.Nodes.Add(KeyInfo.GetKey("1265", pkg.Id), pkg.Name, "1265", "1265");
                node.Tag = pkg;
            }

            root.Tag = _Manager.RulePackages;
            root.Expand();
        }

        /// <summary>
        /// Saved size and position and the theme are applied before the content-specific text so
        /// the form lays out once.
        /// </summary>
        private void frmSelectPkr_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);

            switch (_ContentType)
            {
                case PackageContentType.Rules:
                    Text = "Rules";
                    lblDesc.Text = _Options.HasFlag(SelectOption.MultiSelect) ? GiqGlobals.LoadResString(136, "rules") : GiqGlobals.LoadResString(135, "rule");
                    // Checkboxes appear only in multi mode; package mode never turns them on, so
                    // packages are always picked singly.
                    tvSelect.CheckBoxes = _Options.HasFlag(SelectOption.MultiSelect);
                    break;
                case PackageContentType.Functions:
                    Text = "Functions";
                    lblDesc.Text = _Options.HasFlag(SelectOption.MultiSelect) ? GiqGlobals.LoadResString(136, "functions") : GiqGlobals.LoadResString(135, "function");
                    tvSelect.CheckBoxes = _Options.HasFlag(SelectOption.MultiSelect);
                    break;
                case PackageContentType.Imports:
                    Text = "Import Packages";
                    lblDesc.Text = _Options.HasFlag(SelectOption.MultiSelect) ? GiqGlobals.LoadResString(136, "import packages") : GiqGlobals.LoadResString(135, "import package");
                    tvSelect.CheckBoxes = _Options.HasFlag(SelectOption.MultiSelect);
                    break;
                default:
                    Text = "Rule Packages";
                    lblDesc.Text = GiqGlobals.LoadResString(135, "rule package");
                    break;
            }

            // A description set on the manager replaces the resource text chosen above.
            if (!string.IsNullOrEmpty(_Manager.Description))
                lblDesc.Text = _Manager.Description;

            // Resuming layout and pumping messages lets the form paint before the slower package
            // loading that follows under the wait cursor.
            ResumeLayout();
            Application.DoEvents();

            using (new WaitCursor())
            {
                tvSelect.ImageList = ResourceManager.SmallImageList;

                tvSelect.BeginUpdate();
                // Sorting is turned on before the loaders add nodes, so they are placed in order
                // as they are added.
                tvSelect.Sort();

                switch (_ContentType)
                {
                    case PackageContentType.Rules: LoadRules(); break;
                    case PackageContentType.Functions: LoadFunctions(); break;
                    case PackageContentType.Imports: LoadImports(); break;
                    default: LoadPackages(); break;
                }

                tvSelect.EndUpdate();
            }
        }

        private void frmSelectPkr_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with RestoreState in Load so the next opening reuses this size and position.
            SettingsManager.SaveState(this);
        }

        private void frmSelectPkr_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns focus to the owning window, if any, once the dialog is gone.
            Owner?.Activate();
        }
    }
}
