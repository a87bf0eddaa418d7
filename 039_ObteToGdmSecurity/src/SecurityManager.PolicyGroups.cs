/*
 * Keeps lazily loaded, sorted caches of policies and policy groups for the security manager, and
 * works out which policies apply to users and workgroups by merging their policy groups with
 * company or tenant policies. Effective policies can be laid out as a DataTable with one row per
 * policy URI and one column per user or workgroup. Policy group delete, update and create calls go
 * to the API first. Only on success do they change the cached PolicyGroups list, raise
 * OnPolicyGroup and run the remove or sync helpers. On failure they map the API error code to an
 * error dialog and return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Security.Properties;

using Ext = ObteTo.Gdm.API.ServerExtensions;

using Ixbetia.WinACL;
using static ObteTo.Gdm.Core.CoreExtensions;
using static ObteTo.Gdm.API.ServerExtensions;
using static ObteTo.Gdm.Base.BaseGlobals;

namespace ObteTo.Gdm.Security
{
    /// <summary>
    /// Provides a means to manage the securty on the system.
    /// </summary>
    public partial class SecurityManager : Ixbetia.WinACL.Dialogs, ISecurityLists, IManagedSecurityActions
    {
        #region Events

        #region OnPolicy

        /// <summary>
        /// Occurs when a Policy is updated in the manager.
        /// </summary>
        public event ExecutionEventHandler OnPolicy
        {
            // The handler list is created on the first subscription, so removing a handler before
            // any was added does nothing.
            add => (e_OnPolicy ?? (e_OnPolicy = new())).Add(value);
            remove => e_OnPolicy?.Remove(value);
        }

        /// <summary>
        /// Raise the OnPolicy event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Additional information about the event.</param>
        protected internal void RaiseOnPolicy(object sender, ExecutionEventArgs e)
            => e_OnPolicy?.ForEach(h => h?.Invoke(sender, e));

        #endregion OnPolicy
        #endregion Events

        #region Protected Internals

        /// <summary>
        /// Gets the Selected Policies.
        /// </summary>
        public Policies SelPolicies { get => _SelPolicies; protected internal set => _SelPolicies = value; }
        /// <summary>
        /// Gets the selected Policy.
        /// </summary>
        public Policy SelPolicy { get => _SelPolicy; protected internal set => _SelPolicy = value; }
        /// <summary>
        /// Gets the Policy List.
        /// </summary>
        Policies ISecurityLists.Policies { get => Policies; set => Policies = value; }
        /// <summary>
        /// Gets the Policy List.
        /// </summary>
        public Policies Policies
        {
            get
            {
                // The first read loads every policy from the API and sorts it, and later reads
                // return that same list. Assigning null through the setter makes the next read
                // reload it.
                if (_Policies != null) return _Policies;
                _Policies = API.GetAllPolicies();
                _Policies.Sort();

                // Raised only when the list is actually loaded, never on a cached read, so
                // subscribers can treat it as a resynchronisation signal.
                RaiseOnPolicy(this, new(ExecutionMethod.Synchronize));
                return _Policies;
            }
            protected internal set => _Policies = value;
        }

        /// <summary>
        /// Starts from the merge of the given groups. In multi-tenant mode this changes only when
        /// the user's company code differs from PolicyControl.CompanyCode, compared
        /// case-insensitively. A non-system user then also gets the merged groups of the workgroup
        /// found by that company code. A system user gets its own policies merged with themselves.
        /// In single-tenant mode, system users get only PolicyControl.GetPolicies(), and the group
        /// policies are dropped. Other users get those policies merged with the group policies. In
        /// any other mode the group merge is returned as is.
        /// </summary>
        internal Policies GetEffectivePolicies(User user, PolicyGroups policyGroups)
        {
            var policies = new Policies(PolicyControl.MergePolicies(policyGroups));
            if (ServerGlobals.IsMultiTenant)
            {
                if (string.Compare(user.CompanyCode, PolicyControl.CompanyCode, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    if (!user.IsSystem)
                    {
                        // The workgroup is looked up by the user's company code. When none
                        // matches, the user's own group policies stand unchanged.
                        var workgroup = Workgroups.Find(user.CompanyCode);
                        if (workgroup != null)
                        {
                            policies = PolicyControl.MergePolicies(new(PolicyControl.MergePolicies(workgroup.PolicyGroups)), policies);
                        }
                    }
                    else policies = PolicyControl.MergePolicies(policies, policies);
                }
            }
            else if (ServerGlobals.IsTenant && !ServerGlobals.IsMultiTenant)
            {
                policies = user.IsSystem ? new Policies(PolicyControl.GetPolicies()) : PolicyControl.MergePolicies(new Policies(PolicyControl.GetPolicies()), policies);
            }
            policies.Sort();
            return policies;
        }

        /// <summary>
        /// Uses the workgroup's own PolicyGroups as the input set.
        /// </summary>
        internal Policies GetEffectivePolicies(Workgroup workgroup)
            => GetEffectivePolicies(workgroup, workgroup.PolicyGroups);

        /// <summary>
        /// Same rules as the user overload, with one difference in multi-tenant mode: a system
        /// workgroup from another company keeps just its own group merge. The list is created with
        /// room for 100 entries before the merged groups are added.
        /// </summary>
        internal Policies GetEffectivePolicies(Workgroup workgroup, PolicyGroups policyGroups)
        {
            var policies = new Policies(100);
            policies.AddRange(PolicyControl.MergePolicies(policyGroups));
            if (ServerGlobals.IsMultiTenant)
            {
                if (!workgroup.IsSystem && string.Compare(workgroup.CompanyCode, PolicyControl.CompanyCode, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    var mktGroup = Workgroups.Find(workgroup.CompanyCode);

                    if (mktGroup != null) policies = PolicyControl.MergePolicies(new(PolicyControl.MergePolicies(mktGroup.PolicyGroups)), policies);
                }
            }
            else if (ServerGlobals.IsTenant && !ServerGlobals.IsMultiTenant)
            {
                policies = workgroup.IsSystem ? new Policies(PolicyControl.GetPolicies()) : PolicyControl.MergePolicies(new Policies(PolicyControl.GetPolicies()), policies);
            }
            policies.Sort();
            return policies;
        }

        /// <summary>
        /// Only system users are included, and only when their company code matches one of the
        /// given company codes, compared case-insensitively. Each matching user becomes one column
        /// of the table.
        /// </summary>
        internal DataTable BuildEffectivePolicies(IEnumerable<CompanyInfo> companies)
            => BuildEffectivePolicies(Users.Where(u => companies.Where(c => u.IsSystem && string.Compare(c.Code, u.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0).FirstOrDefault() is not null));

        /// <summary>
        /// Each workgroup is paired with its effective policies and materialised into an array
        /// before the table is built.
        /// </summary>
        internal DataTable BuildEffectivePolicies(IEnumerable<Workgroup> workgroups)
            => BuildEffectivePolicies(workgroups.Select(wg => new KeyValuePair<IMetaType, Policies>(wg, GetEffectivePolicies(wg))).ToArray());

        internal DataTable BuildEffectivePolicies(IEnumerable<User> users)
            => BuildEffectivePolicies(users.Select(user => new KeyValuePair<IMetaType, Policies>(user, GetEffectivePolicies(user))).ToArray());

        /// <summary>
        /// Builds the table from fixed Uri and Category columns followed by one column per subject.
        /// Because column names come from Code, or Name when Code is null, two subjects with the
        /// same name would make Columns.Add throw a duplicate-name exception.
        /// </summary>
        private static DataTable BuildEffectivePolicies(KeyValuePair<IMetaType, Policies>[] lst)
        {
            var dtb = new DataTable() { TableName = "EffectivePolicies", MinimumCapacity = 100 };
            dtb.Columns.AddRange(
                [
                    new DataColumn(nameof(Policy.Uri), typeof(object)), new DataColumn("Category", typeof(object))
                ]);

            foreach (var item in lst)
            {
                // The same Code-or-Name expression is used again when filling rows, so the two
                // places must stay in step.
                dtb.Columns.Add(new DataColumn(item.Key.Code ?? item.Key.Name, typeof(object)));
            }

            // Collects every URI held by any subject, with duplicates removed case-insensitively
            // so the first spelling seen is kept, then sorts them. For example, subjects A with
            // {u1} and B with {u1, u2} give two rows: u1 with A's and B's permissions, and u2 with
            // only B's.
            var uri = lst.SelectMany(kv => kv.Value).Select(pl => pl.Uri).Distinct(StringComparer.OrdinalIgnoreCase).Select(s => s).OrderBy(s => s);
            // The ordered query is copied into a list once, so the row loop does not re-run the
            // SelectMany and Distinct chain.
            foreach (var s in new List<string>(uri))
            {
                var row = dtb.NewRow();
                row[0] = s;
                row[1] = GetPolicyCategory(s);

                foreach (var group in lst)
                {
                    // Each subject's permission for this URI is found by Find on its policy list.
                    // When Find returns nothing, the cell gets a null permission.
                    row[group.Key.Code ?? group.Key.Name] = group.Value.Find(s)?.Permission;
                }
                dtb.Rows.Add(row);
            }
            return dtb;
        }

        #endregion Protected Internals

        #region Public

        /// <summary>
        /// Reports a single user against a policy list given by the caller, rather than one the
        /// report works out itself.
        /// </summary>
        internal void ShowUserPoliciesReport(User user, Policies policies)
        {
            // When Transforms is null, no report is shown and no error is raised.
            Transforms?.ShowReport(new ReportTask(new UserPoliciesReportHandler.ReportData(new Users(new[] { user }), policies), new UserPoliciesReportHandler(this)));
        }
        internal void ShowUserPoliciesReport(User user)
        {
            ShowUserPoliciesReport(new Users(new[] { user }));
        }
        internal void ShowUserPoliciesReport(Users users)
        {
            Transforms?.ShowReport(new ReportTask(new UserPoliciesReportHandler.ReportData(users), new UserPoliciesReportHandler(this)));
        }

        #region Policy Group

        /// <summary>
        /// Shows the Policy Groups Picker.
        /// </summary>
        /// <param name="options">The options for the list.</param>
        /// <param name="owner">The parent window that should own this dialog.</param>
        public DialogResult ShowSelectPolicyGroup(SelectOption options = 0, IWin32Window owner = null)
        {
            // Both selections are cleared first, so a cancelled picker cannot leave a previous
            // choice in SelPolicyGroup or SelPolicyGroups.
            WaitCursor.Show();
            _SelPolicyGroup = null;
            _SelPolicyGroups = null;
            if (owner == null) owner = Form.ActiveForm;
            using var pkr = new frmSelectPkr(this, SecurityType.PolicyGroups, options);
            // The picker's result is stored in DialogResult as well as returned, so callers may
            // read either.
            return DialogResult = pkr.ShowDialog(owner);
        }

        /// <summary>
        /// Shows the Policy Group Editor.
        /// </summary>
        /// <param name="owner">The parent window that should own this dialog.</param>
        public DialogResult ShowAddPolicyGroup(IWin32Window owner = null) => ShowEditPolicyGroup((PolicyGroup)null, (string)null, owner);
        /// <summary>
        /// Opens the editor for a new group and passes the company code through to the editor form.
        /// </summary>
        public DialogResult ShowAddPolicyGroup(string companyCode, IWin32Window owner = null) => ShowEditPolicyGroup((PolicyGroup)null, companyCode, owner);

        /// <summary>
        /// Shows the Policy Group Editor.
        /// </summary>
        /// <param name="policyGroup">The Policy Group to edit.</param>
        /// <param name="owner">The parent window that should own this dialog.</param>
        public DialogResult ShowEditPolicyGroup(PolicyGroup policyGroup, IWin32Window owner = null) => ShowEditPolicyGroup(policyGroup, null, owner);

        /// <summary>
        /// A null policyGroup means create. Only creation is checked with CanCreate, and when it is
        /// refused the method shows an error and returns Abort without opening the form.
        /// </summary>
        private DialogResult ShowEditPolicyGroup(PolicyGroup policyGroup, string companyCode, IWin32Window owner = null)
        {
            if (policyGroup == null && !PolicyControl.CanCreate(SecurityType.PolicyGroups))
            {
                ErrorDialog.Show((GenericError)~5);
                DialogResult = DialogResult.Abort;
                return DialogResult.Abort;
            }
            WaitCursor.Show();
            // Only the single selection is cleared here. SelPolicyGroups keeps whatever it held
            // before.
            _SelPolicyGroup = null;
            if (owner == null) owner = Form.ActiveForm;
            using var pg = new frmPolicyGrp(this, policyGroup, companyCode);
            return DialogResult = pg.ShowDialog(owner);
        }

        /// <summary>
        /// Filters the cached groups as a lazy iterator, so PolicyGroups may be loaded from the API
        /// on the first enumeration. In multi-tenant mode, a workgroup of the home company sees
        /// only home-company groups, and only system groups if the workgroup is itself system. A
        /// system workgroup of another company sees home-company groups that are not system. Any
        /// other workgroup sees only groups of its own company. Otherwise every group is returned,
        /// except that system workgroups see only system groups.
        /// </summary>
        internal IEnumerable<PolicyGroup> GetPolicyGroups(Workgroup workgroup)
        {
            string code = PolicyControl.CompanyCode;

            foreach (var item in PolicyGroups)
            {
                if (ServerGlobals.IsMultiTenant)
                {
                    if (string.Compare(code, workgroup.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        if (string.Compare(code, item.CompanyCode, StringComparison.OrdinalIgnoreCase) != 0)
                            continue;

                        if (workgroup.IsSystem && !item.IsSystem)
                            continue;
                    }
                    else if (workgroup.IsSystem)
                    {
                        if (string.Compare(code, item.CompanyCode, StringComparison.OrdinalIgnoreCase) != 0)
                            continue;

                        if (item.IsSystem)
                            continue;
                    }
                    else if (string.Compare(workgroup.CompanyCode, item.CompanyCode, StringComparison.OrdinalIgnoreCase) != 0)
                        continue;
                }
                else if (workgroup.IsSystem && !item.IsSystem)
                    continue;
                yield return item;
            }
        }

        /// <summary>
        /// Gets or Sets the selected Policy Groups.
        /// </summary>
        public PolicyGroups SelPolicyGroups { get => _SelPolicyGroups; protected internal set => _SelPolicyGroups = value; }

        /// <summary>
        /// Gets or Sets the selected Policy Group.
        /// </summary>
        public PolicyGroup SelPolicyGroup { get => _SelPolicyGroup; protected internal set => _SelPolicyGroup = value; }

        /// <summary>
        /// Gets the Policy Groups List.
        /// </summary>
        PolicyGroups ISecurityLists.PolicyGroups { get => PolicyGroups; set => PolicyGroups = value; }

        /// <summary>
        /// Gets the Policy Groups List.
        /// </summary>
        public PolicyGroups PolicyGroups
        {
            get
            {
                // Follows the same load-once, sort and raise pattern as Policies, but raises
                // OnPolicyGroup instead.
                if (_PolicyGroups != null) return _PolicyGroups;
                _PolicyGroups = API.GetAllPolicyGroups();
                _PolicyGroups.Sort();

                RaiseOnPolicyGroup(this, new(ExecutionMethod.Synchronize));
                return _PolicyGroups;
            }
            protected internal set => _PolicyGroups = value;
        }

        bool IManagedSecurityActions.DeletePolicyGroups(IEnumerable<int> ids) => DeletePolicyGroups(ids);
        /// <summary>
        /// The ids are materialised once so they can be passed to the API, looked up in the cache
        /// and handed to RemovePolicyGroups without enumerating the source again. Market view
        /// deletes by the URIs of the cached groups; otherwise it deletes by id.
        /// </summary>
        protected internal bool DeletePolicyGroups(IEnumerable<int> ids)
        {
            using (new WaitCursor())
            {
                var pgIds = ids.AsArray();
                // When market view is on and the URI delete fails, the second clause is false, so
                // the id-based delete is never tried as a fallback.
                if ((ServerGlobals.IsMarketView && API.DeletePolicyGroups(PolicyGroups.GetUris(pgIds)))
                    || (!ServerGlobals.IsMarketView && API.DeletePolicyGroups(pgIds)))
                {
                    // Groups are found before removal because the Deleted event carries the group
                    // object. Ids missing from the cache raise no event but are still passed to
                    // RemovePolicyGroups.
                    foreach (var pg in pgIds.Select(i => PolicyGroups.Find(i)).Where(pg => pg is not null))
                    {
                        PolicyGroups.Remove(pg.Id);
                        RaiseOnPolicyGroup(this, new(pg, ExecutionMethod.Deleted));
                    }
                    RemovePolicyGroups(pgIds);
                    return true;
                }
            }

            // The error dialogs run after the WaitCursor block has ended, so the normal cursor is
            // back. A failure that records no API exception returns false silently.
            if (API.HasException)
            {
                if (API.Exception.GetAPIError() == APIErrors.DENIED_WORKGROUP_UPDATE)
                    ErrorDialog.Show((GenericError)~7, API.Exception);
                else
                    ErrorDialog.Show((GenericError)0, API.Exception);
            }
            return false;
        }

        bool IManagedSecurityActions.DeletePolicyGroup(PolicyGroup group) => DeletePolicyGroup(group);
        /// <summary>
        /// Uses the same market-view split as the batch delete, by URI or by id. A locked-access
        /// failure names the group in its message.
        /// </summary>
        protected internal bool DeletePolicyGroup(PolicyGroup group)
        {
            using (new WaitCursor())
            {
                if ((ServerGlobals.IsMarketView && API.DeletePolicyGroup(group.Uri)) ||
                    (!ServerGlobals.IsMarketView && API.DeletePolicyGroup(group.Id)))
                {
                    PolicyGroups.Remove(group.Id);
                    RaiseOnPolicyGroup(this, new(group, ExecutionMethod.Deleted));
                    RemovePolicyGroup(group.Id);
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.ACCESS_LOCKED:
                        ErrorDialog.Show((GenericError)~13, group.Name, API.Exception);
                        break;
                    case APIErrors.DENIED_WORKGROUP_UPDATE:
                        ErrorDialog.Show((GenericError)~7, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show((GenericError)0, API.Exception);
                        break;
                }
            }
            return false;
        }

        bool IManagedSecurityActions.UpdatePolicyGroup(ref PolicyGroup group) => UpdatePolicyGroup(ref group);
        /// <summary>
        /// The API may replace the instance passed by ref. The cached copy is updated in place with
        /// CopyFrom so that existing references to it see the new values. The event carries the
        /// cached instance, not the returned one.
        /// </summary>
        protected internal bool UpdatePolicyGroup(ref PolicyGroup group)
        {
            using (new WaitCursor())
            {
                if (API.UpdatePolicyGroup(ref group))
                {
                    var grp = PolicyGroups.Find(group.Id);
                    if (grp != null)
                    {
                        grp.CopyFrom(group);
                        RaiseOnPolicyGroup(this, new(grp, ExecutionMethod.Updated));
                    }
                    // Runs even when the group was not in the cache, so sync does not depend on
                    // the cache holding it.
                    SyncPolicyGroup(group);
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.ACCESS_LOCKED:
                        ErrorDialog.Show((GenericError)~12, API.Exception);
                        break;
                    case APIErrors.DENIED_WORKGROUP_UPDATE:
                        ErrorDialog.Show((GenericError)~6, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show((GenericError)0, API.Exception);
                        break;
                }
            }
            return false;
        }

        bool IManagedSecurityActions.CreatePolicyGroup(ref PolicyGroup group) => CreatePolicyGroup(ref group);
        /// <summary>
        /// The instance the API hands back through ref is the one added to the cache and sent with
        /// the Created event. The caller's variable ends up pointing at that same instance.
        /// </summary>
        protected internal bool CreatePolicyGroup(ref PolicyGroup group)
        {
            using (new WaitCursor())
            {
                if (API.CreatePolicyGroup(ref group))
                {
                    PolicyGroups.Add(group);
                    RaiseOnPolicyGroup(this, new(group, ExecutionMethod.Created));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.ACCESS_LOCKED:
                        ErrorDialog.Show((GenericError)~11, API.Exception);
                        break;
                    case APIErrors.DENIED_WORKGROUP_UPDATE:
                        ErrorDialog.Show((GenericError)~5, API.Exception);
                        break;
                    // A connection-limit failure uses a task dialog with a resource message
                    // formatted with the group's name, instead of the generic error dialog.
                    case APIErrors.LICENSE_MAX_CONNECTIONS:
                        TaskDialog.Show(((GenericError)~11).ToTitle(), ResModule.LoadResString(197, group.Name), API.Exception, TaskDialogIcon.Error);
                        break;
                    default:
                        ErrorDialog.Show((GenericError)0, API.Exception);
                        break;
                }
            }
            return false;
        }

        bool IManagedSecurityActions.UpdatePolicyGroups(ref PolicyGroups groups) => UpdatePolicyGroups(ref groups);
        /// <summary>
        /// Works in two passes: every cached group is updated and its event raised first, and only
        /// then is SyncPolicyGroup run for each returned group, so sync sees a cache that is
        /// already complete.
        /// </summary>
        protected internal bool UpdatePolicyGroups(ref PolicyGroups groups)
        {
            using (new WaitCursor())
            {
                if (API.UpdatePolicyGroups(ref groups))
                {
                    foreach (PolicyGroup grp in groups)
                    {
                        var g = PolicyGroups.Find(grp.Id);
                        if (g != null)
                        {
                            g.CopyFrom(grp);
                            RaiseOnPolicyGroup(this, new(g, ExecutionMethod.Updated));
                        }
                    }
                    foreach (var grp in groups)
                    {
                        SyncPolicyGroup(grp);
                    }
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.ACCESS_LOCKED:
                        ErrorDialog.Show((GenericError)~12, API.Exception);
                        break;
                    case APIErrors.DENIED_WORKGROUP_UPDATE:
                        ErrorDialog.Show((GenericError)~6, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show((GenericError)0, API.Exception);
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// The explicit interface member forwards the caller's list by ref to CreatePolicyGroups.
        /// </summary>
        bool IManagedSecurityActions.CreatePolicyGroups(ref PolicyGroups groups) => CreatePolicyGroups(ref groups);
        #endregion Policy Group

        #endregion Public

    }

}
