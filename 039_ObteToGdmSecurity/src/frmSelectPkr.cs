/*
 * Shows a modal picker that lists one kind of security item (policies, policy groups, users,
 * workgroups or companies) from a SecurityManager in a tree and writes the user's choice back to
 * that manager. The constructor stores the manager, the kind, a policy category mask and the
 * select options. Load applies saved window state and turns tree checkboxes on only for
 * multi-select, and Shown fills the tree from the manager's collections. In single-select mode
 * AfterSelect enables OK when the selected node's Tag is an item of the requested kind, while in
 * multi-select mode AfterCheck cascades checks and enables OK from the root's check state. On OK
 * the manager's callback may cancel or take over; otherwise the chosen item or items go into the
 * manager's Sel properties and the form closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using System.Linq;
using System.Collections.Generic;

namespace ObteTo.Gdm.Security
{
    /// <summary>
    /// Every item node carries its model object in Tag and each root node carries the whole source
    /// collection, so the handlers decide what was chosen by testing or casting Tag rather than by
    /// reading node text.
    /// </summary>
    internal class frmSelectPkr : Form
    {
        /// <summary>
        /// Source of the collections shown in the tree and target of the selection written on OK.
        /// </summary>
        private readonly SecurityManager _MngRef;
        /// <summary>
        /// Taken from the manager once at construction; when not null, OK hands it the selection
        /// first and honours its Cancel and Handled flags.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// Decides which collection is loaded, which Tag type enables OK and which Sel properties
        /// are written; a value outside the five handled cases loads nothing and leaves OK
        /// disabled.
        /// </summary>
        private readonly SecurityType _Type;
        /// <summary>
        /// MultiSelect switches the whole form between checkbox mode and single-selection mode;
        /// each tree handler returns early in the mode it does not serve.
        /// </summary>
        private readonly SelectOption _Options;
        /// <summary>
        /// Flag mask limiting which policy categories appear; only used for SecurityType.Policies,
        /// and the shorter constructor passes PolicyCategory.All.
        /// </summary>
        private readonly PolicyCategory _Category;
        /// <summary>
        /// Re-entrancy guard for tvSelect_AfterCheck, which changes Checked on other nodes and so
        /// raises AfterCheck again; while it is true those nested events return at once.
        /// </summary>
        private bool _IsChecking;

        private System.ComponentModel.IContainer components;
        internal Label lblDesc;
        internal Button btnCancel;
        internal Button btnOK;
        internal TreeView tvSelect;

        /// <summary>
        /// Both modes follow the same sequence per kind: build the selection from the tree, offer
        /// it to the callback, stop if the callback cancels, close without an OK result if it
        /// handled the choice, otherwise store it on the manager and fall through to close with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Handle Options:
            if (_Options.HasFlag(SelectOption.MultiSelect))
            {
                switch (_Type)
                {
                    case SecurityType.Policies:
                        // Only nodes whose Tag is a Policy are kept, so the category nodes that
                        // sit between the root and the policies are left out of the selection.
                        var policies = new Policies(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Where(node => node.Checked && node.Tag is Policy).Select(node => (Policy)node.Tag));
                        if (_Callback != null)
                        {
                            // The first item is passed as the single selection and the whole set
                            // as the collection, matching what is stored on the manager below.
                            var arg = new DialogActionEventArgs(DialogAction.Clicked, policies.First(), policies);
                            _Callback(this, arg);
                            // Cancel leaves the dialog open with the checks as they are, so the
                            // user can change the selection and press OK again.
                            if (arg.Cancel) return;
                            // Handled means the callback consumed the choice, so the manager's Sel
                            // properties are left unchanged.
                            if (arg.Handled)
                            {
                                // Because a user typically clicks OK to exit the Form...
                                DialogResult = DialogResult.None;  // Important! We're setting the DialogResult later in code we want to reset it here for the OK button...
                                Close();
                                return;
                            }
                        }
                        // Both the single and the multiple selection properties are set, so code
                        // reading either sees the same choice; the single one is the first item of
                        // the collection.
                        _MngRef.SelPolicy = policies.First();
                        _MngRef.SelPolicies = policies;
                        break;
                    case SecurityType.PolicyGroups:
                        // Cast with no Tag filter, relying on every checked node under the root
                        // being a policy group, since this tree has no category level.
                        var policyGroups = new PolicyGroups(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Select(node => (PolicyGroup)node.Tag));
                        if (_Callback != null)
                        {
                            var arg = new DialogActionEventArgs(DialogAction.Clicked, policyGroups.First(), policyGroups);
                            _Callback(this, arg);
                            if (arg.Cancel) return;
                            if (arg.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                return;
                            }
                        }
                        _MngRef.SelPolicyGroup = policyGroups.First();
                        _MngRef.SelPolicyGroups = policyGroups;
                        break;
                    case SecurityType.Users:
                        var users = new Users(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Select(node => (User)node.Tag));
                        if (_Callback != null)
                        {
                            var arg = new DialogActionEventArgs(DialogAction.Clicked, users.First(), users);
                            _Callback(this, arg);
                            if (arg.Cancel) return;
                            if (arg.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                return;
                            }
                        }
                        _MngRef.SelUser = users.First();
                        _MngRef.SelUsers = users;
                        break;
                    case SecurityType.Workgroups:
                        var workgroups = new Workgroups(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Select(node => (Workgroup)node.Tag));
                        if (_Callback != null)
                        {
                            var arg = new DialogActionEventArgs(DialogAction.Clicked, workgroups.First(), workgroups);
                            _Callback(this, arg);
                            if (arg.Cancel) return;
                            if (arg.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                return;
                            }
                        }
                        _MngRef.SelWorkgroup = workgroups.First();
                        _MngRef.SelWorkgroups = workgroups;
                        break;
                    case SecurityType.Companies:
                        var companies = new CompanyInfos(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Select(node => (CompanyInfo)node.Tag));
                        if (_Callback != null)
                        {
                            var arg = new DialogActionEventArgs(DialogAction.Clicked, companies.First(), companies);
                            _Callback.Invoke(this, arg);
                            if (arg.Cancel) return;
                            if (arg.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                return;
                            }
                        }
                        _MngRef.SelCompany = companies.First();
                        _MngRef.SelCompanies = companies;
                        break;
                }
            }
            else
            {
                switch (_Type)
                {
                    case SecurityType.Policies:
                        // Uses the highlighted node directly; tvSelect_AfterSelect only enables OK
                        // when this Tag is a Policy, so the cast matches the node that enabled the
                        // button.
                        var policy = (Policy)tvSelect.SelectedNode.Tag;
                        if (_Callback != null)
                        {
                            var arg = new DialogActionEventArgs(DialogAction.Clicked, policy);
                            _Callback(this, arg);
                            if (arg.Cancel) return;
                            if (arg.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                return;
                            }
                        }
                        // Only the single-selection property is written in this mode; SelPolicies
                        // keeps whatever it held before.
                        _MngRef.SelPolicy = policy;
                        break;

                    case SecurityType.PolicyGroups:
                        var policyGroup = (PolicyGroup)tvSelect.SelectedNode.Tag;
                        if (_Callback != null)
                        {
                            var arg = new DialogActionEventArgs(DialogAction.Clicked, policyGroup);
                            _Callback(this, arg);
                            if (arg.Cancel) return;
                            if (arg.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                return;
                            }
                        }
                        _MngRef.SelPolicyGroup = policyGroup;
                        break;

                    case SecurityType.Users:
                        var user = (User)tvSelect.SelectedNode.Tag;
                        if (_Callback != null)
                        {
                            var arg = new DialogActionEventArgs(DialogAction.Clicked, user);
                            _Callback(this, arg);
                            if (arg.Cancel) return;
                            if (arg.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                return;
                            }
                        }
                        _MngRef.SelUser = user;
                        break;

                    case SecurityType.Workgroups:
                        var workgroup = (Workgroup)tvSelect.SelectedNode.Tag;
                        if (_Callback != null)
                        {
                            var arg = new DialogActionEventArgs(DialogAction.Clicked, workgroup);
                            _Callback(this, arg);
                            if (arg.Cancel) return;
                            if (arg.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                return;
                            }
                        }
                        _MngRef.SelWorkgroup = workgroup;
                        break;

                    case SecurityType.Companies:
                        var company = (CompanyInfo)tvSelect.SelectedNode.Tag;
                        if (_Callback != null)
                        {
                            var arg = new DialogActionEventArgs(DialogAction.Clicked, company);
                            _Callback(this, arg);
                            if (arg.Cancel) return;
                            if (arg.Handled)
                            {
                                DialogResult = DialogResult.None;
                                Close();
                                return;
                            }
                        }
                        _MngRef.SelCompany = company;
                        break;
                }
            }

            // Always Hide:
            DialogResult = DialogResult.OK;
            // Reached only when no callback cancelled or handled the choice; a caller using
            // ShowDialog then gets OK and can read the manager's Sel properties.
            Close();
        }

        /// <summary>
        /// Double-click is a shortcut for OK in single-select mode only, where clicking a node also
        /// selects it and AfterSelect decides whether OK is allowed.
        /// </summary>
        private void tvSelect_DoubleClick(object sender, EventArgs e)
        {
            if(_Options.HasFlag(SelectOption.MultiSelect)) return;
            if (tvSelect.IsTreeNodeClicked())
            {
                // Checking Enabled keeps a double-click on a root or category node from
                // submitting, because AfterSelect left OK disabled for those nodes.
                if (btnOK.Enabled) btnOK.PerformClick();
            }
        }

        private void tvSelect_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Already handled by actual selection using tvSelect.CheckBoxes!
            if (_Options.HasFlag(SelectOption.MultiSelect)) return;

            // Example: selecting the Users root gives a Tag of type Users rather than User, so OK
            // is disabled; selecting a user under it enables OK. The default arm leaves OK as it
            // was.
            btnOK.Enabled = _Type switch
            {
                SecurityType.Policies => e.Node.Tag is Policy,
                SecurityType.PolicyGroups => e.Node.Tag is PolicyGroup,
                SecurityType.Users => e.Node.Tag is User,
                SecurityType.Workgroups => e.Node.Tag is Workgroup,
                SecurityType.Companies => e.Node.Tag is CompanyInfo,
                _ => btnOK.Enabled
            };
        }

        private void tvSelect_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Parent + Children selection per: http://stackoverflow.com/questions/119391/implementing-a-parent-child-checkbox-in-a-treeview-control-in-c-sharp
            if (!_Options.HasFlag(SelectOption.MultiSelect) || _IsChecking) return;
            // Set before any node changes so the AfterCheck events raised by the cascade below
            // return immediately.
            _IsChecking = true;
            // Redraw is suspended while many nodes may change state at once.
            tvSelect.BeginUpdate();
            // First pushes this node's new state out in the directions given by
            // DirectionMethod.All, then sets its ancestors from whether GetCheckedNodesCount(true)
            // reports any checked nodes for this node.
            e.Node.SetNodesCheckedState(e.Node.Checked, DirectionMethod.All);
            e.Node.SetNodesCheckedState((e.Node.GetCheckedNodesCount(true) > 0), DirectionMethod.Up);
            tvSelect.EndUpdate();
            // OK follows the root's check state, which the upward pass keeps in step with the
            // checks beneath it.
            btnOK.Enabled = tvSelect.Nodes[0].Checked;
            // Cleared last so only the outermost AfterCheck does the cascading.
            _IsChecking = false;
        }

        /// <summary>
        /// Builds a three-level tree: an All Policies root, one child per category that has
        /// matching policies, and the policies under each. Policies whose Category is not in the
        /// mask are skipped before grouping.
        /// </summary>
        private void LoadPolicies(Policies policies, PolicyCategory category)
        {
            using (new WaitCursor())
            {
                tvSelect.BeginUpdate();
                // Node lists are grouped by category first so each category node can be created
                // with its children in one call; 20 and 75 are only initial capacities.
                var groupNodes = new Dictionary<ObteTo.Gdm.Base.PolicyCategory, List<TreeNode>>(20);
                foreach (var policy in policies.Where(policy => category.HasFlag(policy.Category)))
                {
                    var groupCategory = policy.Category;
                    if (!groupNodes.ContainsKey(groupCategory))
                    {
                        groupNodes.Add(groupCategory, new List<TreeNode>(75));
                    }
                    // The node key is "Id:" plus the policy Id and the text is the policy Uri;
                    // policies keep the order of the source collection, while the other loaders
                    // sort.
                    var node = tvSelect.CreateNode("Id:" + policy.Id.ToString(), policy.Uri, "1605", "1605");
                    node.Tag = policy;
                    groupNodes[groupCategory].Add(node);
                }

                var rootNode = tvSelect.Nodes.Add("1604", "All Policies", "1604", "1604");
                // Each category node is added only when the mask includes it and at least one
                // policy fell into it, in this fixed order. Example: mask Security|Features with
                // policies only in Security and Models gives a single Security Policies node,
                // since Models was filtered out and Features is empty.
                if (category.HasFlag(PolicyCategory.Security) && groupNodes.ContainsKey(PolicyCategory.Security))
                {
                    rootNode.Nodes.Add(tvSelect.CreateNode(null, "Security Policies", "1604", "1604", groupNodes[PolicyCategory.Security].ToArray()));
                }
                if (category.HasFlag(PolicyCategory.Features) && groupNodes.ContainsKey(PolicyCategory.Features))
                {
                    rootNode.Nodes.Add(tvSelect.CreateNode(null, "Feature Policies", "1604", "1604", groupNodes[PolicyCategory.Features].ToArray()));
                }
                if (category.HasFlag(PolicyCategory.MetaTypes) && groupNodes.ContainsKey(PolicyCategory.MetaTypes))
                {
                    rootNode.Nodes.Add(tvSelect.CreateNode(null, "MetaType Policies", "1604", "1604", groupNodes[PolicyCategory.MetaTypes].ToArray()));
                }
                if (category.HasFlag(PolicyCategory.ExtendedTypes) && groupNodes.ContainsKey(PolicyCategory.ExtendedTypes))
                {
                    rootNode.Nodes.Add(tvSelect.CreateNode(null, "ExtendedType Policies", "1604", "1604", groupNodes[PolicyCategory.ExtendedTypes].ToArray()));
                }
                if (category.HasFlag(PolicyCategory.Models) && groupNodes.ContainsKey(PolicyCategory.Models))
                {
                    rootNode.Nodes.Add(tvSelect.CreateNode(null, "Model Policies", "1604", "1604", groupNodes[PolicyCategory.Models].ToArray()));
                }
                if (category.HasFlag(PolicyCategory.Groups) && groupNodes.ContainsKey(PolicyCategory.Groups))
                {
                    rootNode.Nodes.Add(tvSelect.CreateNode(null, "Group Policies", "1604", "1604", groupNodes[PolicyCategory.Groups].ToArray()));
                }
                if (category.HasFlag(PolicyCategory.CurveBuilder) && groupNodes.ContainsKey(PolicyCategory.CurveBuilder))
                {
                    rootNode.Nodes.Add(tvSelect.CreateNode(null, "CurveBuilder Policies", "1604", "1604", groupNodes[PolicyCategory.CurveBuilder].ToArray()));
                }
                if (category.HasFlag(PolicyCategory.MatrixBuilder) && groupNodes.ContainsKey(PolicyCategory.MatrixBuilder))
                {
                    rootNode.Nodes.Add(tvSelect.CreateNode(null, "MatrixBuilder Policies", "1604", "1604", groupNodes[PolicyCategory.MatrixBuilder].ToArray()));
                }
                if (category.HasFlag(PolicyCategory.Workflow) && groupNodes.ContainsKey(PolicyCategory.Workflow))
                {
                    rootNode.Nodes.Add(tvSelect.CreateNode(null, "Workflow Policies", "1604", "1604", groupNodes[PolicyCategory.Workflow].ToArray()));
                }
                if (category.HasFlag(PolicyCategory.Others) && groupNodes.ContainsKey(PolicyCategory.Others))
                {
                    rootNode.Nodes.Add(tvSelect.CreateNode(null, "Other Policies", "1604", "1604", groupNodes[PolicyCategory.Others].ToArray()));
                }
                // The root's Tag is the unfiltered collection, not a Policy, so selecting the root
                // leaves OK disabled.
                rootNode.Tag = policies;
                rootNode.Expand();
                tvSelect.EndUpdate();
            }
        }

        private void LoadPolicyGroups(PolicyGroups policyGroups)
        {
            using (new WaitCursor())
            {
                tvSelect.BeginUpdate();
                var rootNode = tvSelect.Nodes.Add("1606", "Policy Groups", "1606", "1606");
                var nodes = new List<TreeNode>(policyGroups.Count);
                // Groups are sorted by Name, so the tree order does not depend on the collection's
                // order.
                foreach (var policyGroup in policyGroups.OrderBy(pg => pg.Name))
                {
                    // On a multi-tenant server the company name is appended in parentheses, so a
                    // group named Admins shows as Admins (CompanyName); the name comes from the
                    // manager's Companies through GetName, with the result of
                    // ResModule.GetCompanyName as its second argument.
                    var name = (ServerGlobals.IsMultiTenant) ? policyGroup.Name + " (" + _MngRef.Companies.GetName<CompanyInfo>(policyGroup.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, policyGroup.CompanyCode)) + ")" : policyGroup.Name;
                    var node = tvSelect.CreateNode("Id:" + policyGroup.Id.ToString(), name, "1607", "1607");
                    node.Tag = policyGroup;
                    nodes.Add(node);
                }
                // Nodes are collected first and attached in one AddRange call inside the
                // BeginUpdate block.
                rootNode.Nodes.AddRange(nodes.ToArray());
                rootNode.Tag = policyGroups;
                rootNode.Expand();

                tvSelect.EndUpdate();
            }
        }

        /// <summary>
        /// Same shape as LoadPolicyGroups: a Workgroups root with one node per workgroup sorted by
        /// Name, with the company name appended in multi-tenant mode.
        /// </summary>
        private void LoadWorkgroups(Workgroups workgroups)
        {
            using (new WaitCursor())
            {
                tvSelect.BeginUpdate();
                var rootNode = tvSelect.Nodes.Add("1608", "Workgroups", "1608", "1608");
                var nodes = new List<TreeNode>(workgroups.Count);
                foreach (var workgroup in workgroups.OrderBy(wg => wg.Name))
                {
                    var name = (ServerGlobals.IsMultiTenant) ? workgroup.Name + " (" + _MngRef.Companies.GetName<CompanyInfo>(workgroup.CompanyCode, ResModule.GetCompanyName(_MngRef.Users, workgroup.CompanyCode)) + ")" : workgroup.Name;
                    var node = tvSelect.CreateNode("Id:" + workgroup.Id.ToString(), name, "1609", "1609");
                    node.Tag = workgroup;
                    nodes.Add(node);
                }
                rootNode.Nodes.AddRange(nodes.ToArray());
                rootNode.Tag = workgroups;
                rootNode.Expand();
                tvSelect.EndUpdate();
            }
        }

        /// <summary>
        /// Users are sorted by FullName and shown as full name followed by the username in
        /// parentheses, so two users sharing a full name can still be told apart.
        /// </summary>
        private void LoadUsers(Users users)
        {
            using (new WaitCursor())
            {
                tvSelect.BeginUpdate();
                var rootNode = tvSelect.Nodes.Add("1602", "Users", "1602", "1602");
                var nodes = new List<TreeNode>(users.Count);
                foreach (var user in users.OrderBy(user => user.FullName))
                {
                    var node = tvSelect.CreateNode("Id:" + user.Id.ToString(), user.FullName + " (" + user.Username + ")", "1603", "1603");
                    node.Tag = user;
                    nodes.Add(node);
                }
                rootNode.Nodes.AddRange(nodes.ToArray());
                rootNode.Tag = users;
                rootNode.Expand();
                tvSelect.EndUpdate();
            }
        }

        /// <summary>
        /// Companies are ordered by Name but shown by DisplayName, so the visible order follows
        /// Name even where the two differ.
        /// </summary>
        private void LoadCompanies(CompanyInfos companies)
        {
            using (new WaitCursor())
            {
                tvSelect.BeginUpdate();
                var rootNode = tvSelect.Nodes.Add("1640", "Companies", "1640", "1640");
                var nodes = new List<TreeNode>(companies.Count);
                foreach (var company in companies.OrderBy(info => info.Name))
                {
                    var node = tvSelect.CreateNode("Id:" + company.Id.ToString(), company.DisplayName, "1641", "1641");
                    node.Tag = company;
                    nodes.Add(node);
                }
                rootNode.Nodes.AddRange(nodes.ToArray());
                rootNode.Tag = companies;
                rootNode.Expand();
                tvSelect.EndUpdate();
            }
        }

        // Because Show'n'Focus is so finicky :(
        private void frmSelectPkr_Shown(object sender, EventArgs e)
        {
            // The tree is filled here rather than in Load so the form is already on screen;
            // DoEvents lets it paint the new title and label before the load runs under a wait
            // cursor.
            switch (_Type)
            {
                case SecurityType.Policies:
                    Text = "Policies";
                    // Resource 115 is used for multi-select and 114 for single-select, each given
                    // the plural or singular noun for this kind.
                    lblDesc.Text = _Options.HasFlag(SelectOption.MultiSelect) ? ResModule.LoadResString(115, "policies") : ResModule.LoadResString(114, "policy");
                    System.Windows.Forms.Application.DoEvents();
                    // _Category is applied only here; the other kinds show their whole collection.
                    LoadPolicies(_MngRef.Policies, _Category);
                    break;
                case SecurityType.PolicyGroups:
                    Text = "Policy Groups";
                    lblDesc.Text = _Options.HasFlag(SelectOption.MultiSelect) ? ResModule.LoadResString(115, "policy groups") : ResModule.LoadResString(114, "policy group");
                    System.Windows.Forms.Application.DoEvents();
                    LoadPolicyGroups(_MngRef.PolicyGroups);
                    break;
                case SecurityType.Users:
                    Text = "Users";
                    lblDesc.Text = _Options.HasFlag(SelectOption.MultiSelect) ? ResModule.LoadResString(115, "users") : ResModule.LoadResString(114, "user");
                    System.Windows.Forms.Application.DoEvents();
                    LoadUsers(_MngRef.Users);
                    break;
                case SecurityType.Workgroups:
                    Text = "Workgroups";
                    lblDesc.Text = _Options.HasFlag(SelectOption.MultiSelect) ? ResModule.LoadResString(115, "workgroups") : ResModule.LoadResString(114, "workgroup");
                    System.Windows.Forms.Application.DoEvents();
                    LoadWorkgroups(_MngRef.Workgroups);
                    break;
                case SecurityType.Companies:
                    Text = "Companies";
                    lblDesc.Text = _Options.HasFlag(SelectOption.MultiSelect) ? ResModule.LoadResString(115, "companies") : ResModule.LoadResString(114, "company");
                    System.Windows.Forms.Application.DoEvents();
                    LoadCompanies(_MngRef.Companies);
                    break;
            }
        }

        /// <summary>
        /// Runs before Shown, so checkbox mode is fixed before any nodes exist and before either
        /// tree handler can fire.
        /// </summary>
        private void frmSelectPkr_Load(object sender, EventArgs e)
        {
            // Layout is suspended so restoring state and applying the theme do not each trigger a
            // re-layout.
            SuspendLayout();
            // Restore last window location, size, and grid preferences. Children will default.
            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);

            // Now do our initialization. Also includes selection-specific foo...
            if (!String.IsNullOrWhiteSpace(_MngRef.Description)) lblDesc.Text = _MngRef.Description;
            // This is the switch that makes AfterCheck or AfterSelect the active tree handler.
            tvSelect.CheckBoxes = _Options.HasFlag(SelectOption.MultiSelect);
            tvSelect.ImageList = ResourceManager.SmallImageList;

            ResumeLayout();
        }

        private void frmSelectPkr_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the state that RestoreState reads on the next Load, on every close path
            // including Cancel.
            SettingsManager.SaveState(this);
        }

        private void frmSelectPkr_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns focus to the owning window once the dialog is gone; with no owner nothing
            // happens.
            Owner?.Activate();
        }

        /// <summary>
        /// Shorthand for a picker with no category limit.
        /// </summary>
        public frmSelectPkr(SecurityManager manager, SecurityType type, SelectOption options)
            : this(manager, type, PolicyCategory.All, options)
        {
        }

        public frmSelectPkr(SecurityManager manager, SecurityType type, PolicyCategory category, SelectOption options)
        {
            InitializeComponent();
            _MngRef = manager;
            // The delegate is read once here, so the field keeps the callback returned at
            // construction.
            _Callback = manager.AcquireCallback();
            _Type = type;
            _Category = category;
            _Options = options;
        }

        /// <summary>
        /// Disposes the designer components when disposing and calls base.Dispose in all cases,
        /// even if disposing the components throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// OK starts disabled and only the tree handlers enable it; AcceptButton maps Enter to OK
        /// and CancelButton maps Escape to Cancel, whose DialogResult closes the dialog without
        /// running any code that writes to the manager.
        /// </summary>
        private void InitializeComponent()
        {
            lblDesc = new Label();
            btnCancel = new Button();
            btnOK = new Button();
            tvSelect = new TreeView();
            SuspendLayout();
            // lblDesc
            lblDesc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblDesc.Location = new System.Drawing.Point(8, 9);
            lblDesc.Name = "lblDesc";
            lblDesc.Size = new System.Drawing.Size(303, 39);
            lblDesc.TabIndex = 3;
            lblDesc.Text = "desc...";
            // btnCancel
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(231, 283);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // btnOK
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Enabled = false;
            btnOK.Location = new System.Drawing.Point(147, 283);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // tvSelect
            tvSelect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tvSelect.Indent = 16;
            tvSelect.Location = new System.Drawing.Point(11, 55);
            tvSelect.Name = "tvSelect";
            tvSelect.ShowLines = false;
            tvSelect.ShowRootLines = false;
            tvSelect.Size = new System.Drawing.Size(300, 221);
            tvSelect.TabIndex = 0;
            tvSelect.AfterCheck += tvSelect_AfterCheck;
            tvSelect.AfterSelect += tvSelect_AfterSelect;
            tvSelect.DoubleClick += tvSelect_DoubleClick;
            // frmSelectPkr
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(322, 316);
            Controls.Add(tvSelect);
            Controls.Add(lblDesc);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(338, 354);
            Name = "frmSelectPkr";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select";
            FormClosing += frmSelectPkr_FormClosing;
            FormClosed += frmSelectPkr_FormClosed;
            Load += frmSelectPkr_Load;
            Shown += frmSelectPkr_Shown;
            ResumeLayout(false);
        }
    }
}
