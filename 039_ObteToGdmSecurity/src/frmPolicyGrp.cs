/*
 * One form serves two modes, chosen by the constructor: a plain policy group, or a workgroup
 * edited together with the default policy group SecurityManager returns for it. Both constructors
 * fix the company code and set a read-only flag for system items or items CanUpdate refuses. Add
 * and Remove change only the list box, and nothing reaches the manager until OK. OK builds a
 * PolicyGroup from the controls and, in workgroup mode, saves that group before the workgroup that
 * lists it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Security
{
    /// <summary>
    /// Edits a policy group: its name, description, company and policies. Opened for a workgroup
    /// (the composite view), it edits the workgroup together with its default policy group: the
    /// group takes the workgroup's name, company and description and is mapped to it. A null item
    /// creates a new one. On OK the saved item is published through SelPolicyGroup or SelWorkgroup.
    /// </summary>
    internal class frmPolicyGrp : Form
    {
        private readonly SecurityManager _MngRef;
        private readonly string _CompanyCode;
        private readonly PolicyGroup _SelItem;
        private readonly Workgroup _SelWorkgroup;
        private readonly bool _WorkgroupMode;
        private readonly bool _ReadOnly;

        internal Label lblName, lblDescription, lblCompany, lblPolicies;
        internal TextBox txtName, txtDescription;
        internal ComboBox cmbCompany;
        internal ListBox lstPolicies;
        internal Button btnAdd, btnRemove, btnOK, btnCancel;

        public frmPolicyGrp(SecurityManager manager, PolicyGroup policyGroup, string companyCode)
        {
            _MngRef = manager;
            _SelItem = policyGroup;
            // An existing item's own company is used ahead of the code passed in; the passed code
            // applies only to a new item.
            _CompanyCode = policyGroup?.CompanyCode ?? companyCode;
            _ReadOnly = policyGroup != null && (policyGroup.IsSystem || !manager.PolicyControl.CanUpdate(policyGroup.Uri));
            InitializeComponent();
            Text = policyGroup == null ? "New Policy Group" : "Policy Group";
        }

        public frmPolicyGrp(SecurityManager manager, Workgroup workgroup, string companyCode)
        {
            _MngRef = manager;
            _WorkgroupMode = true;
            _SelWorkgroup = workgroup;
            // Here _SelItem is the workgroup's default policy group, whose policies fill the list;
            // a new workgroup starts with none.
            _SelItem = workgroup == null ? null : manager.GetDefaultPolicyGroup(workgroup);
            _CompanyCode = workgroup?.CompanyCode ?? companyCode;
            _ReadOnly = workgroup != null && (workgroup.IsSystem || !manager.PolicyControl.CanUpdate(workgroup.Uri));
            InitializeComponent();
            Text = workgroup == null ? "New Workgroup" : "Workgroup";
        }

        /// <summary>
        /// This is read at save time. In multi-tenant mode the combo's item data is a company id,
        /// which is turned back into a code; otherwise the policy control's company is used.
        /// </summary>
        private string CompanyCode => ServerGlobals.IsMultiTenant ? _MngRef.Companies.GetCode(cmbCompany.GetSelData<int>()) : _MngRef.PolicyControl.CompanyCode;

        private void frmPolicyGrp_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
            Icon = GlobalResources.LoadGlbResIcon(_WorkgroupMode ? 1609 : 1607);
            if (ServerGlobals.IsMultiTenant)
            {
                _MngRef.PopulateSecurityList(cmbCompany, SecurityType.Companies, PopulateOption.None);
                // The code from the constructor is turned into a company id so the matching combo
                // entry is selected.
                cmbCompany.SelectByData(_MngRef.Companies.GetId(_CompanyCode));
                // The company of an existing item is fixed.
                cmbCompany.Enabled = _SelItem == null && _SelWorkgroup == null;
            }
            else
            {
                lblCompany.Visible = false;
                cmbCompany.Visible = false;
            }
            txtName.Text = _WorkgroupMode ? _SelWorkgroup?.Name : _SelItem?.Name;
            txtDescription.Text = _WorkgroupMode ? _SelWorkgroup?.Description : _SelItem?.Description;
            if (_SelItem?.Policies != null)
                foreach (Policy policy in _SelItem.Policies) lstPolicies.Items.Add(policy);
            if (_ReadOnly)
            {
                // The title is rebuilt from a resource string that takes the current title as its
                // argument.
                Text = ResModule.LoadResString(167, Text);
                new TextBoxBase[] { txtName, txtDescription }.SetReadOnlyState(true);
                new Control[] { cmbCompany, btnAdd, btnRemove }.SetEnabledState(false);
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            btnRemove.Enabled = !_ReadOnly && lstPolicies.SelectedItems.Count > 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The current list is handed to ShowSelectPolicies as a Policies copy; only an OK
            // result with a non-null SelPolicies adds anything.
            var policies = new Policies();
            foreach (Policy policy in lstPolicies.Items) policies.Add(policy);
            if (_MngRef.ShowSelectPolicies(policies, this) != DialogResult.OK || _MngRef.SelPolicies == null) return;
            // Policies already listed (by uri, ignoring case) are not added twice.
            foreach (Policy policy in _MngRef.SelPolicies)
                if (!lstPolicies.Items.Cast<Policy>().Any(p => string.Compare(p.Uri, policy.Uri, StringComparison.OrdinalIgnoreCase) == 0))
                    lstPolicies.Items.Add(policy);
            UpdateButtons();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The selected items are copied to an array first, because removing an item changes
            // SelectedItems while it is being walked.
            foreach (var policy in lstPolicies.SelectedItems.Cast<Policy>().ToArray()) lstPolicies.Items.Remove(policy);
            UpdateButtons();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On a read-only form, OK saves nothing and closes as Cancel.
            if (_ReadOnly)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            string name = Strings.Trim(txtName.Text);
            string description = Strings.Trim(txtDescription.Text);
            string code = CompanyCode;
            if (string.IsNullOrEmpty(name) || (ServerGlobals.IsMultiTenant && string.IsNullOrEmpty(code)))
            {
                TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information);
                return;
            }

            // Edits go to a clone, so a failed save leaves the listed item as it was.
            PolicyGroup group = _SelItem != null ? _SelItem.Clone() : new PolicyGroup();
            group.Name = name;
            group.Description = description;
            group.CompanyCode = code;
            // The policy list is replaced, not merged, so the saved group holds exactly what the
            // list box shows.
            group.Policies = new Policies();
            foreach (Policy policy in lstPolicies.Items) group.Policies.Add(policy);

            if (!_WorkgroupMode)
            {
                // Names are checked against PolicyGroups. The third argument is the edited group's
                // id, or int.MinValue for a new group.
                if (_MngRef.PolicyGroups.Find(name, FindByMethod.Name, _SelItem?.Id ?? int.MinValue) != null)
                {
                    TaskDialog.Show(ResModule.LoadResString(ServerGlobals.IsMultiTenant ? 198 : 119, name), TaskDialogIcon.Information);
                    txtName.SelectAll();
                    txtName.Select();
                    return;
                }
                // Id 0 means the group has never been saved, so it is created; any other Id is
                // updated. Both calls take the group by ref, and the group they return is what
                // SelPolicyGroup publishes.
                if (!(group.Id == 0 ? _MngRef.CreatePolicyGroup(ref group) : _MngRef.UpdatePolicyGroup(ref group))) return;
                _MngRef.SelPolicyGroup = group;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // Workgroup and its policy group are saved together: the group first, so the
            // workgroup can be mapped to it.
            Workgroup wg = _SelWorkgroup != null ? _SelWorkgroup.Clone(true) : new Workgroup();
            wg.Name = name;
            wg.Description = description;
            wg.CompanyCode = code;
            // Workgroups are matched on Uri, which is read after the new name and company have
            // been set.
            if (_MngRef.Workgroups.Find(wg.Uri, FindByMethod.Uri, _SelWorkgroup?.Id ?? int.MinValue) != null)
            {
                TaskDialog.Show(ResModule.LoadResString(ServerGlobals.IsMultiTenant ? 198 : 119, name), TaskDialogIcon.Information);
                txtName.SelectAll();
                txtName.Select();
                return;
            }
            // For a new workgroup the group is also new (Id 0) and is created here; for an
            // existing workgroup, its default group is updated when it has one.
            if (!(group.Id == 0 ? _MngRef.CreatePolicyGroup(ref group) : _MngRef.UpdatePolicyGroup(ref group))) return;
            // The Contains check by Id keeps an already mapped default group from being added a
            // second time when an existing workgroup is edited.
            if (!wg.PolicyGroups.Contains(group.Id)) wg.PolicyGroups.Add(group);
            // Create or update is chosen by whether a workgroup was given, not by an Id as for the
            // group.
            if (!(_SelWorkgroup == null ? _MngRef.CreateWorkgroup(ref wg) : _MngRef.UpdateWorkgroup(ref wg))) return;
            _MngRef.SelPolicyGroup = group;
            _MngRef.SelWorkgroup = wg;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Policies are shown by their Uri, and extended multi-select lets Remove take several at
        /// once; each selection change refreshes the Remove button.
        /// </summary>
        private void InitializeComponent()
        {
            lblName = new Label { Text = "&Name:", Location = new Point(12, 15), AutoSize = true };
            txtName = new TextBox { Location = new Point(100, 12), Size = new Size(300, 20), MaxLength = 255, TabIndex = 0 };
            lblDescription = new Label { Text = "&Description:", Location = new Point(12, 41), AutoSize = true };
            txtDescription = new TextBox { Location = new Point(100, 38), Size = new Size(300, 20), MaxLength = 255, TabIndex = 1 };
            lblCompany = new Label { Text = "&Company:", Location = new Point(12, 67), AutoSize = true };
            cmbCompany = new ComboBox { Location = new Point(100, 64), Size = new Size(300, 21), DropDownStyle = ComboBoxStyle.DropDownList, TabIndex = 2 };
            lblPolicies = new Label { Text = "&Policies:", Location = new Point(12, 93), AutoSize = true };
            lstPolicies = new ListBox { Location = new Point(100, 90), Size = new Size(300, 160), SelectionMode = SelectionMode.MultiExtended, DisplayMember = "Uri", TabIndex = 3 };
            btnAdd = new Button { Text = "&Add...", Location = new Point(406, 90), Size = new Size(75, 23), TabIndex = 4 };
            btnRemove = new Button { Text = "&Remove", Location = new Point(406, 119), Size = new Size(75, 23), TabIndex = 5 };
            btnOK = new Button { Text = "OK", Location = new Point(325, 262), Size = new Size(75, 23), TabIndex = 6 };
            btnCancel = new Button { Text = "Cancel", Location = new Point(406, 262), Size = new Size(75, 23), DialogResult = DialogResult.Cancel, TabIndex = 7 };

            lstPolicies.SelectedIndexChanged += (s, e) => UpdateButtons();
            btnAdd.Click += btnAdd_Click;
            btnRemove.Click += btnRemove_Click;
            btnOK.Click += btnOK_Click;

            SuspendLayout();
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(493, 297);
            Controls.AddRange(new Control[] { lblName, txtName, lblDescription, txtDescription, lblCompany, cmbCompany, lblPolicies, lstPolicies, btnAdd, btnRemove, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmPolicyGrp";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += frmPolicyGrp_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
