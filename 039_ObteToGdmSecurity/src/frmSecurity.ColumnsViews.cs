/*
 * Swaps the column layouts of three report grids (rptClient, rptItems, rptPolicies) to match a
 * SecurityType stored in each grid's Tag. The outgoing layout is saved and the incoming one
 * restored through SettingsManager, under a key that _MngRef derives from that type.
 * ShowMainColumns empties all three grids and rebuilds the client grid. For some types it then
 * calls ShowClientColumns to rebuild the items grid, and finally resets the selection fields.
 * CopyPolicies adds cloned policies whose URI is not yet listed and selects them. RefreshAll
 * re-fetches data and replays the tree selection, and CmdBar1_Execute maps command-bar ids to
 * actions, mostly chosen by the selected key's reference type.
 */
using AxXtremeReportControl;
using XtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Text;

namespace ObteTo.Gdm.Security
{
    /// <summary>Security manager window.</summary>
    internal partial class frmSecurity : Form, IListNavigator<ServerSetting>
    {
        //===========================================================
        #region Copy Policies

        private bool CopyPolicies(Policies policies)
        {
            // Becomes true once at least one record is appended, so the caller learns whether the
            // items grid actually gained a row.
            bool added = false;

            // The where clause is evaluated lazily as the loop advances. Each record added below
            // is therefore already in rptItems when IsUriNew checks the next policy. Two input
            // policies whose URIs differ only in case yield one row, because the comparison
            // ignores case.
            foreach (Policy policy in (from policy in policies where IsUriNew(policy.Uri.LCase()) select policy))
            {
                ReportRecord record = rptItems.Records.Add();
                // The row's Tag gets a cloned Policy rather than the source object, with its Id
                // set to 0, so the row never carries the source policy's Id.
                Policy clone = policy.Clone();
                clone.Id = 0;
                // Column 0 is an icon-only cell showing the check icon and column 1 shows the URI
                // trimmed. The Tag's Uri is kept exactly as cloned, and that untrimmed value is
                // what IsUriNew later compares.
                record.AddItem(string.Empty).Icon = CmdIds.CheckIcon;
                record.AddItem(clone.Uri.Trim());
                record.Tag = clone;
                added = true;
            }
            // Populate turns the new records into rows; the selection pass below walks Rows, so
            // without this the freshly added policies could not be selected.
            rptItems.Populate();

            // The previous selection is dropped and replaced by every row whose lowercased URI the
            // input collection reports as contained. Rows that were already listed are selected
            // too, not just the ones added by this call.
            rptItems.SelectedRows.DeleteAll();
            foreach (var row in rptItems.Rows.Cast<ReportRow>().Where(rw => policies.Contains(((Policy)rw.Record.Tag).Uri.LCase())))
            {
                rptItems.SelectedRows.Add(row);
            }
            // Scrolls only when something matched; with an empty selection indexing
            // SelectedRows[0] is avoided.
            if (rptItems.SelectedRows.Count > 0)
            {
                rptItems.SelectedRows[0].EnsureVisible();
            }
            // Focus goes to the items grid so that the Copy and Paste commands, which route by
            // ContainsFocus in CmdBar1_Execute, act on rptItems next.
            rptItems.Select();
            return added;
        }
        #endregion Copy Policies
        //===========================================================
        #region Policies
        private void LoadAutoPolicies()
        {
            // Rebuilds txtPolicy's autocompletion from every policy held by _MngRef. A URI ending
            // in "*" is first passed through Mid(1, Len() - 1); every entry is then lowercased.
            txtPolicy.Clear();
            // The custom source is emptied before AddRange because RefreshAll calls this again;
            // without the clear, entries would pile up with each refresh.
            txtPolicy.AutoCompleteCustomSource.Clear();
            txtPolicy.AutoCompleteCustomSource.AddRange(_MngRef.Policies.Select(policy => (policy.Uri.EndsWith("*") ?
                        policy.Uri.Mid(1, policy.Uri.Len() - 1) :
                        policy.Uri).LCase()).ToArray());
        }

        /// <summary>Checks whether the specified policy uri is not listed yet.</summary>
        /// <param name="uri">policy uri.</param>
        /// <param name="autoSelect">if set true, auto select policy.</param>
        /// <returns>True if the uri is not listed yet.</returns>
        private bool IsUriNew(string uri, bool autoSelect = false)
        {
            // Linear scan over all records, comparing each Tag's Policy.Uri with the argument
            // using an ordinal, case-insensitive comparison. Every record in rptItems must carry a
            // Policy in its Tag, so this is only valid while the items grid lists policies. A call
            // costs one pass per URI, so CopyPolicies does roughly rows times inputs comparisons.
            ReportRecord record = rptItems.Records.Cast<ReportRecord>().
                FirstOrDefault(p => string.Compare(((Policy)p.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);

            if (record == null)
            {
                return true;
            }

            // With autoSelect the existing row is selected, pointing the user at the duplicate;
            // CopyPolicies leaves it false so its own selection logic decides.
            if (autoSelect)
            {
                rptItems.SelectRow(record);
            }

            return false;
        }
        #endregion Policies
        //=====================================================
        #region Services

        private void ShowFolders()
        {
            // Both side panes are closed and the grids are reset to the folder layout before rows
            // are added. DoEvents lets the window process pending messages, such as repaints,
            // before the rows are filled.
            ToggleClientView(clientView: false, effView: false);
            ShowMainColumns(SecurityType.Folder);
            Application.DoEvents();

            // Each child of the selected tree node becomes one row, filling columns in the same
            // order the Folder layout defines them: icon, name, description. SelectedNode must not
            // be null here.
            foreach (TreeNode node in tvSecurity.SelectedNode.Nodes)
            {
                ReportRecord record = rptClient.Records.Add();
                // The icon index comes from parsing the node's ImageKey as an integer, and the Tag
                // stores the node's Name string rather than a Policy object.
                record.AddItem(string.Empty).Icon = node.ImageKey.ParseInteger();
                record.AddItem(node.Text);
                record.AddItem(node.ToolTipText);
                record.Tag = node.Name;
            }
            // Rows appear only after Populate, so it runs once after the loop instead of per
            // record.
            rptClient.Populate();
        }

        private void ShowMainColumns(SecurityType type)
        {
            // All three grids are emptied first, whatever the type, so no stale rows from the
            // previous view survive even when the column layout is reused.
            rptClient.Records.DeleteAll();
            rptClient.Populate();
            rptItems.Records.DeleteAll();
            rptItems.Populate();
            rptPolicies.Records.DeleteAll();
            rptPolicies.Populate();

            switch (type)
            {
                case SecurityType.Folder:
                    // The layout is rebuilt only when the grid's Tag holds a different type.
                    // Re-selecting the same type keeps the user's column order and widths. The Tag
                    // must already hold a SecurityType, or the unboxing cast fails.
                    if ((SecurityType)rptClient.Tag != SecurityType.Folder)
                    {
                        // SaveViewState runs while Tag still holds the old type, because it
                        // derives the storage key from Tag. Moving it after the Tag assignment
                        // would save the old layout under the new type's key. The Folder branch
                        // never calls RestoreViewState, and both helpers skip Folder anyway.
                        SaveViewState(rptClient);
                        rptClient.ClearAll();
                        rptClient.Tag = SecurityType.Folder;
                        // Column indexes here must match the order in which ShowFolders adds items
                        // to each record: 0 icon, 1 name, 2 description.
                        rptClient.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                        rptClient.Columns.Add(1, "Name", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(2, "Description", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Populate();
                    }
                    break;
                case SecurityType.Server:
                    if ((SecurityType)rptClient.Tag != SecurityType.Server)
                    {
                        SaveViewState(rptClient);
                        rptClient.ClearAll();
                        rptClient.Tag = SecurityType.Server;
                        rptClient.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                        // Same pattern as the other branches: save the old layout, clear, set Tag,
                        // add columns, Populate, then restore any saved layout for this type. The
                        // Id column is added hidden, so it can be sorted or filtered on without
                        // being shown.
                        rptClient.Columns.Add(1, "Shield", 1620, string.Empty, ReportColumnOption.Resizable | ReportColumnOption.Removable);
                        rptClient.Columns.Add(2, "Id", 30, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Hidden);
                        rptClient.Columns.Add(3, "Code", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(4, "Name", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(5, "Address", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(6, "City", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(7, "County", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(8, "Country", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Populate();
                        RestoreViewState(rptClient);
                    }
                    break;
                case SecurityType.PolicyGroups:
                    if ((SecurityType)rptClient.Tag != SecurityType.PolicyGroups)
                    {
                        SaveViewState(rptClient);
                        rptClient.ClearAll();
                        rptClient.Tag = SecurityType.PolicyGroups;
                        rptClient.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                        rptClient.Columns.Add(1, "Shield", 1620, string.Empty, ReportColumnOption.Resizable | ReportColumnOption.Removable);
                        // After the policy-group layout, the items grid is switched to policies
                        // below, so a group's policies can be listed beside it.
                        rptClient.Columns.Add(2, "Link Status", 1912, string.Empty, ReportColumnOption.Groupable | ReportColumnOption.Removable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(3, "Id", 30, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Hidden);
                        rptClient.Columns.Add(4, "Name", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(5, "Company", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(6, "Permissions", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(7, "Description", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Populate();
                        RestoreViewState(rptClient);
                    }
                    // Only the column layout of the items grid changes here; its rows were already
                    // deleted at the top of this method.
                    ShowClientColumns(SecurityType.Policies);
                    break;
                case SecurityType.Workgroups:
                    if ((SecurityType)rptClient.Tag != SecurityType.Workgroups)
                    {
                        SaveViewState(rptClient);
                        rptClient.ClearAll();
                        rptClient.Tag = SecurityType.Workgroups;
                        rptClient.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                        rptClient.Columns.Add(1, "Shield", 1620, string.Empty, ReportColumnOption.Resizable | ReportColumnOption.Removable);
                        rptClient.Columns.Add(2, "Link Status", 1912, string.Empty, ReportColumnOption.Groupable | ReportColumnOption.Removable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(3, "Id", 30, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Hidden);
                        rptClient.Columns.Add(4, "Name", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(5, "Company", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(6, "Permissions", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(7, "Description", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Populate();
                        RestoreViewState(rptClient);
                    }
                    // A workgroup's items pane lists policies in composite view and policy groups
                    // otherwise. The Delete command mirrors this: with tree focus on a workgroup
                    // it deletes policies only in composite view.
                    ShowClientColumns(_CompositeView ? SecurityType.Policies : SecurityType.PolicyGroups);
                    break;
                case SecurityType.Session:
                    if ((SecurityType)rptClient.Tag != SecurityType.Session)
                    {
                        SaveViewState(rptClient);
                        rptClient.ClearAll();
                        rptClient.Tag = SecurityType.Session;
                        rptClient.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                        rptClient.Columns.Add(1, "Shield", 1620, string.Empty, ReportColumnOption.Resizable | ReportColumnOption.Removable);
                        rptClient.Columns.Add(2, "Link Status", 1912, string.Empty, ReportColumnOption.Groupable | ReportColumnOption.Removable | ReportColumnOption.Dragable);
                        // Session rows carry 18 columns, indexes 0 to 17, so code that fills
                        // session records must add items in exactly this order.
                        rptClient.Columns.Add(3, "Presence Status", 1781, string.Empty, ReportColumnOption.Groupable | ReportColumnOption.Removable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(4, "Id", 30, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Hidden);
                        rptClient.Columns.Add(5, "Login", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(6, "Name", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(7, "Company", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(8, "Department", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(9, "Job Function", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(10, "Manager Name", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(11, "Telephone", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(12, "Mobile", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(13, "Email", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(14, "Authentication", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(15, "Client", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(16, "Start Time", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(17, "IP Address", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Populate();
                        RestoreViewState(rptClient);
                    }
                    // For sessions the items grid lists workgroups.
                    ShowClientColumns(SecurityType.Workgroups);
                    break;
                // The ServerSettings and Policies branches never call ShowClientColumns. The items
                // grid keeps whatever column layout it had, but stays empty because its records
                // were deleted at the top.
                case SecurityType.ServerSettings:
                    if ((SecurityType)rptClient.Tag != SecurityType.ServerSettings)
                    {
                        SaveViewState(rptClient);
                        rptClient.ClearAll();
                        rptClient.Tag = SecurityType.ServerSettings;
                        rptClient.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                        rptClient.Columns.Add(1, "Id", 30, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Hidden);
                        rptClient.Columns.Add(2, "Setting", 200, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(3, "Value", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Populate();
                        RestoreViewState(rptClient);
                    }
                    break;
                case SecurityType.Policies:
                    if ((SecurityType)rptClient.Tag != SecurityType.Policies)
                    {
                        SaveViewState(rptClient);
                        rptClient.ClearAll();
                        rptClient.Tag = SecurityType.Policies;
                        rptClient.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                        rptClient.Columns.Add(1, "Uri", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Columns.Add(2, "Category", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptClient.Columns.Add(3, "Permissions", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptClient.Populate();
                        RestoreViewState(rptClient);
                    }
                    break;
            }

            // Session data is kept only while the view stays on Session; switching to any other
            // type drops it.
            if (type != SecurityType.Session)
            {
                _SessionInfos = null;
            }
            // The selected policy group, workgroup and user are cleared because the rows they came
            // from were just deleted. _SelCompany and _SelServerSetting are left as they were.
            _SelType = type;
            _SelPolicyGroup = null;
            _SelWorkgroup = null;
            _SelUser = null;
        }

        private void ShowClientColumns(SecurityType type)
        {
            // The items grid is always emptied, even when the type matches no case below and the
            // layout is left untouched.
            rptItems.Records.DeleteAll();
            rptItems.Populate();

            switch (type)
            {
                case SecurityType.Policies:
                    if ((SecurityType)rptItems.Tag != SecurityType.Policies)
                    {
                        // SaveViewState must run before Tag is changed, since the key it saves
                        // under comes from the current Tag; RestoreViewState runs last, after Tag
                        // and the new columns are in place.
                        SaveViewState(rptItems);
                        ClientTitle = "Policies";
                        rptItems.Tag = SecurityType.Policies;
                        rptItems.ClearAll();
                        rptItems.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                        rptItems.Columns.Add(1, "Uri", 100, ReportColumnOption.Sortable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        // A header record is built with an icon cell and an editable, constrained
                        // cell carrying two right-aligned buttons. ShowHeaderRows is then set
                        // false, so this row stays hidden until something else turns header rows
                        // on.
                        var columnStyle = rptItems.HeaderRecords.Add();
                        columnStyle.AddItem(string.Empty).Icon = 610;
                        var firstHeaderColumn = columnStyle.AddItem(string.Empty);
                        firstHeaderColumn.CreateEditOptions();
                        firstHeaderColumn.Editable = true;
                        firstHeaderColumn.EditOptions.AllowEdit = true;
                        firstHeaderColumn.EditOptions.ConstraintEdit = true;
                        firstHeaderColumn.AddButton(0, 1716, XTPReportItemControlAlignment.xtpItemControlRight);
                        firstHeaderColumn.AddButton(0, 1718, XTPReportItemControlAlignment.xtpItemControlRight);
                        rptItems.ShowHeaderRows = false;
                        rptItems.Populate();
                        // The policy text box is emptied and its lost-focus handler is invoked
                        // directly with null sender and args, so that handler has to cope with
                        // nulls. The box is then hidden.
                        txtPolicy.Clear();
                        txtPolicy_LostFocus(null, null);
                        txtPolicy.Visible = false;
                        RestoreViewState(rptItems);
                    }
                    break;

                case SecurityType.PolicyGroups:
                    if ((SecurityType)rptItems.Tag != SecurityType.PolicyGroups)
                    {
                        SaveViewState(rptItems);
                        ClientTitle = "Policy Groups";
                        // The policy-group and workgroup layouts hide txtPolicy at once and turn
                        // header rows off, so the hidden header row from the policies layout is
                        // never shown for them.
                        txtPolicy.Visible = false;
                        rptItems.Tag = SecurityType.PolicyGroups;
                        rptItems.ClearAll();
                        rptItems.ShowHeaderRows = false;
                        rptItems.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                        // Unlike the main grid's layouts, these item layouts add a check/uncheck
                        // column at index 1, which moves Id, Name and the rest one index along.
                        rptItems.Columns.Add(1, "Check/Uncheck", 1701, string.Empty, ReportColumnOption.Resizable | ReportColumnOption.Autosize);
                        rptItems.Columns.Add(2, "Id", 30, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Hidden);
                        rptItems.Columns.Add(3, "Name", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptItems.Columns.Add(4, "Company", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptItems.Columns.Add(5, "Permissions", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptItems.Columns.Add(6, "Description", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptItems.Populate();
                        RestoreViewState(rptItems);
                    }
                    break;

                case SecurityType.Workgroups:
                    if ((SecurityType)rptItems.Tag != SecurityType.Workgroups)
                    {
                        SaveViewState(rptItems);
                        ClientTitle = "Workgroups";
                        txtPolicy.Visible = false;
                        rptItems.Tag = SecurityType.Workgroups;
                        rptItems.ClearAll();
                        rptItems.ShowHeaderRows = false;
                        rptItems.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                        rptItems.Columns.Add(1, "Check/Uncheck", 1701, string.Empty, ReportColumnOption.Resizable | ReportColumnOption.Autosize);
                        rptItems.Columns.Add(2, "Id", 30, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Hidden);
                        rptItems.Columns.Add(3, "Name", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptItems.Columns.Add(4, "Company", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptItems.Columns.Add(5, "Permissions", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                        rptItems.Columns.Add(6, "Description", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                        rptItems.Populate();
                        RestoreViewState(rptItems);
                    }
                    break;
            }
        }

        private void ShowPolicyColumns()
        {
            // The policy grid has a single layout. Records are always cleared, but columns are
            // built only the first time, or after its Tag holds a different type.
            rptPolicies.Records.DeleteAll();
            rptPolicies.Populate();

            if ((SecurityType)rptPolicies.Tag != SecurityType.Policies)
            {
                SaveViewState(rptPolicies);
                rptPolicies.Tag = SecurityType.Policies;
                rptPolicies.Records.DeleteAll();
                // This grid uses Columns.DeleteAll instead of ClearAll before adding the same four
                // columns that the Policies layout of the client grid uses.
                rptPolicies.Columns.DeleteAll();
                rptPolicies.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Autosize);
                rptPolicies.Columns.Add(1, "Uri", 100, ReportColumnOption.Sortable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                rptPolicies.Columns.Add(2, "Category", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Removable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable);
                rptPolicies.Columns.Add(3, "Permissions", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Dragable | ReportColumnOption.Autosize);
                rptPolicies.Populate();
                RestoreViewState(rptPolicies);
            }
        }

        /// <summary>
        /// Write-only property that sets the title of dock pane 2, the same pane that
        /// ToggleClientView opens or closes with its clientView flag.
        /// </summary>
        private string ClientTitle
        {
            set
            {
                DkPane2.FindPane(2).Title = value;
            }
        }

        /// <summary>
        /// Pane 2 follows clientView and pane 3 follows effView. Pane 1 is selected afterwards in
        /// every case, so the main pane stays active whichever side panes are shown.
        /// </summary>
        private void ToggleClientView(bool clientView, bool effView)
        {
            if (clientView)
            {
                DkPane2.ShowPane(2);
            }
            else
            {
                DkPane2.ClosePane(2);
            }

            if (effView)
            {
                DkPane2.ShowPane(3);
            }
            else
            {
                DkPane2.ClosePane(3);
            }
            DkPane2.SelectPane(1);
        }

        /// <summary>
        /// Derives a key for the grid's current Tag type from _MngRef and combines it with the
        /// control through GetStateKey before saving. Folder is skipped, so folder layouts are
        /// never saved.
        /// </summary>
        private void SaveViewState(AxReportControl control)
        {
            SecurityType type = (SecurityType)control.Tag;
            if (type == SecurityType.Folder)
            {
                return;
            }

            string key = _MngRef.GetCtlStateKey(type);
            SettingsManager.SaveState(control.GetStateKey(key), control);
        }

        /// <summary>
        /// Mirror of SaveViewState that reads the layout back with the same key. Folder returns
        /// early, matching the save side.
        /// </summary>
        private void RestoreViewState(AxReportControl control)
        {
            SecurityType type = (SecurityType)control.Tag;
            if (type == SecurityType.Folder)
            {
                return;
            }

            string key = _MngRef.GetCtlStateKey(type);
            SettingsManager.RestoreState(control.GetStateKey(key), control);
        }

        /// <summary>Refreshes all data.</summary>
        private void RefreshAll()
        {
            // Guards against re-entry. RefreshAll ends by replaying tvSecurity_AfterSelect, and
            // ShowFolders pumps messages through DoEvents, so without the flag a nested refresh
            // could start before this one finished.
            if (_RefreshIsBusy)
            {
                return;
            }
            _RefreshIsBusy = true;
            // The wait cursor lasts for the using block and ends when it is disposed, before the
            // busy flag is cleared.
            using (new WaitCursor())
            {
                // Every cached selection, including the company and server setting that
                // ShowMainColumns leaves alone, is dropped because the data they point to is about
                // to be reloaded.
                _SelUser = null;
                _SelCompany = null;
                _SelWorkgroup = null;
                _SelPolicyGroup = null;
                _SelServerSetting = null;
                _SessionInfos = null;

                rptClient.Records.DeleteAll();
                rptClient.Populate();
                rptItems.Records.DeleteAll();
                rptItems.Populate();
                rptPolicies.Records.DeleteAll();
                rptPolicies.Populate();
                // Essential sections are reset first. The fetch scope then depends on the tree:
                // when no server node exists for _AdminCompany the manager sections are fetched,
                // otherwise only the essential ones.
                _MngRef.Reset(SecurityType.EssentialSections);
                if (tvSecurity.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Server, _AdminCompany), false) == null)
                {
                    _MngRef.SuperFetch(SecurityType.ManagerSections);
                }
                else
                {
                    _MngRef.SuperFetch(SecurityType.EssentialSections);
                }
                // These steps must follow the fetch. SyncCompanies and LoadAutoPolicies read
                // freshly loaded data, and replaying AfterSelect on the current node rebuilds the
                // grids from that data.
                SyncCompanies();
                LoadAutoPolicies();
                txtPolicy_LostFocus(this, EventArgs.Empty);
                tvSecurity_AfterSelect(this, new TreeViewEventArgs(tvSecurity.SelectedNode));
            }
            _RefreshIsBusy = false;

        }
        #endregion Services
        //===========================================================
        #region Events

        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            // Dispatches on the id of the command-bar control that fired. Several commands choose
            // their action from the reference type of the current tree key, and ids not listed do
            // nothing.
            switch (e.control.Id)
            {
                case CmdIds.New:
                    // New acts on the selected key's type. Session and User add a user only when
                    // ServerGlobals.IsMarketView is false, while the explicit NewUser command
                    // below calls AddUser without that check.
                    switch (_SelKey.RefType)
                    {
                        case KeyRefType.Company:
                            AddCompany();
                            break;
                        case KeyRefType.PolicyGroup:
                            AddPolicyGroup();
                            break;
                        case KeyRefType.Workgroup:
                            AddWorkgroup();
                            break;
                        case KeyRefType.Session:
                        case KeyRefType.User:
                            if (!ServerGlobals.IsMarketView)
                            {
                                AddUser();
                            }
                            break;
                    }
                    break;
                case CmdIds.NewPolicyGroup:
                    AddPolicyGroup();
                    break;
                case CmdIds.NewWorkgroup:
                    AddWorkgroup();
                    break;
                case CmdIds.NewCompany:
                    AddCompany();
                    break;
                case CmdIds.NewUser:
                    AddUser();
                    break;
                // Save always passes false to SaveContext.
                case CmdIds.Save:
                    SaveContext(false);
                    break;
                // OpenEdit covers five reference types; other types do nothing.
                case CmdIds.OpenEdit:
                    switch (_SelKey.RefType)
                    {
                        case KeyRefType.PolicyGroup:
                            EditPolicyGroup();
                            break;
                        case KeyRefType.Workgroup:
                            EditWorkgroup();
                            break;
                        case KeyRefType.Company:
                            EditCompany();
                            break;
                        case KeyRefType.User:
                            EditUser();
                            break;
                        case KeyRefType.Setting:
                            EditServerSetting();
                            break;
                    }
                    break;
                // Command id 764 opens the reset-password dialog for _SelUser, which
                // ShowMainColumns and RefreshAll set to null whenever they run.
                case 764:
                    _MngRef.ShowResetUserPassword(new PasswordInfo(_SelUser), null);
                    break;
                case CmdIds.Password:
                    // The change-password path also hands over the password from the server URI
                    // held by _MngRef, which the reset path above does not.
                    _MngRef.ShowChangeUserPassword(new PasswordInfo(_SelUser, _MngRef.ServerUri.Password), null);
                    break;
                case CmdIds.Delete:
                    switch (_SelKey.RefType)
                    {
                        // For a policy group, Delete removes the group when the tree lacks focus
                        // and removes policies when the tree has focus.
                        case KeyRefType.PolicyGroup:
                            if (!_TreeFocus)
                            {
                                DeletePolicyGroup();
                            }
                            else
                            {
                                DeletePolicies();
                            }
                            break;
                        case KeyRefType.Workgroup:
                            // For a workgroup with tree focus, policies are deleted only in
                            // composite view; outside composite view nothing happens.
                            if (!_TreeFocus)
                            {
                                DeleteWorkgroup();
                            }
                            else if (_CompositeView)
                            {
                                DeletePolicies();
                            }
                            break;
                        case KeyRefType.Company:
                            DeleteCompany();
                            break;
                        case KeyRefType.User:
                            DeleteUser();
                            break;
                        // Delete on a server setting opens the same editor as OpenEdit rather than
                        // deleting anything.
                        case KeyRefType.Setting:
                            EditServerSetting();
                            break;
                    }
                    break;
                case CmdIds.Copy:
                    // Copy goes to the first grid that contains focus, checked in the order
                    // client, items, policies; if none has focus nothing is copied.
                    if (rptClient.ContainsFocus)
                    {
                        rptClient.CopySelUris(TriState.True);
                    }
                    else if (rptItems.ContainsFocus)
                    {
                        rptItems.CopySelUris(TriState.True);
                    }
                    else if (rptPolicies.ContainsFocus)
                    {
                        rptPolicies.CopySelUris(TriState.True);
                    }
                    break;
                case CmdIds.Paste:
                    // Paste into the policy text box is forwarded as edit command 755 to the box's
                    // window handle.
                    if (txtPolicy.Focused)
                    {
                        GdmGlobals.ProcessEditCmd(txtPolicy.Handle, 755);
                    }
                    else if (rptClient.ContainsFocus)
                    {
                        rptClient.SelectUris();
                    }
                    else if (rptItems.ContainsFocus)
                    {
                        // With the CopyUris flag set and the items grid focused, pasting onto a
                        // policy group, or onto a workgroup in composite view, runs the same copy
                        // as command 768. The && binds tighter than ||, so the composite condition
                        // applies to the workgroup case only. The break leaves the switch and
                        // skips SelectUris.
                        if (_CmdFlags.HasFlag(MenuCmdFlag.CopyUris))
                        {
                            if (_SelKey.RefType == KeyRefType.PolicyGroup ||
                                _CompositeView && _SelKey.RefType == KeyRefType.Workgroup)
                            {
                                CopyPolicies(768);
                                break;
                            }
                        }
                        rptItems.SelectUris();
                    }
                    else if (rptPolicies.ContainsFocus)
                    {
                        rptPolicies.SelectUris();
                    }
                    break;
                // Commands 768, 1607 and 1609 share one handler, which receives the triggering id
                // so it can tell them apart.
                case 768:
                case 1607:
                case 1609:
                    CopyPolicies(e.control.Id);
                    break;
                // Commands 501 and 1604 both import policies, with the id passed along.
                case 501:
                case 1604:
                    ImportPolicies(e.control.Id);
                    break;
                case CmdIds.Report:
                    ShowReport();
                    break;
                case CmdIds.Relationships:
                    ShowRelationships();
                    break;
                // Refresh goes through RefreshAll, which returns at once if a refresh is already
                // running.
                case CmdIds.Refresh:
                    RefreshAll();
                    break;
                case CmdIds.AuditReport:
                    ShowAuditReport();
                    break;
            }
        }
        #endregion Events
    }
}
